/*
 * Pairs one subscription with the collection items listed under it, raising a property change
 * whenever either reference is replaced so bound views refresh.
 */
using System.Collections.Generic;
using Cirrious.MvvmCross.ViewModels;

namespace Client.UI.Portable.ViewModels
{
    public class CollectionGroupViewModel : MvxViewModel
    {
        private SubscriptionViewModel _subscription;
        private List<CollectionItemViewModel> _contentItems;
        public SubscriptionViewModel Subscription
        {
            get { return _subscription; }
            set
            {
                _subscription = value;
                RaisePropertyChanged(() => Subscription);
            }
        }
        /// <summary>
        /// Only assigning a new list raises a change; adding to or removing from the current list
        /// is not announced, since List gives no notifications.
        /// </summary>
        public List<CollectionItemViewModel> ContentItems
        {
            get { return _contentItems; }
            set
            {
                _contentItems = value;
                RaisePropertyChanged(() => ContentItems);
            }    
        }
    }
}
