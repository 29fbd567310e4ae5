/*
 * A subscription reduced to its id and display name for binding.
 */
using Cirrious.MvvmCross.ViewModels;

namespace Client.UI.Portable.ViewModels
{
    public class SubscriptionViewModel : MvxViewModel
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }
}
