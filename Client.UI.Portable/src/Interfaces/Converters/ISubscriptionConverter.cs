/*
 * Builds a subscription's view model from its core model.
 */
using Client.UI.Portable.ViewModels;
using Portable.Core.Models;

namespace Client.UI.Portable.Interfaces.Converters
{
    public interface ISubscriptionConverter
    {
        SubscriptionViewModel ToViewModel(Subscription model);
    }
}
