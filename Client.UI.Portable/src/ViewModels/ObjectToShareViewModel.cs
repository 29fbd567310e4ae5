using Cirrious.MvvmCross.ViewModels;
using Client.UI.Portable.Enums;

namespace Client.UI.Portable.ViewModels
{
    /// <summary>
    /// A user or a group that a new post can be shared with
    /// </summary>
    public class ObjectToShareViewModel : MvxViewModel
    {
        public ObjectToShareType Type { get; set; }

        public string Id { get; set; }

        public string Name { get; set; }
    }
}
