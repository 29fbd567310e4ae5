/*
 * Page view model that exposes its URI as a bindable Url. It loads a post feed only when the app
 * state has a current user name. The constructor builds a FeedViewModel and listens to its Posts
 * collection. Each added or removed post is converted to a PdfPostBinding and passed to virtual
 * hooks, and a collection reset calls a clear hook, so a subclass can mirror post bindings in its
 * view. Stop unsubscribes and stops the feed. Feed load errors are caught and passed to
 * HandleError with a localized message.
 */
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Client.Core.Portable.Interfaces;
using Client.Core.Portable.Models;
using Portable.Localization;

namespace Client.UI.Portable.ViewModels
{
    public class HtmlViewModel : PageViewModel
    {
        private FeedViewModel _feed;
        private string _mimeType;
        private string _url;
        private bool _isFeedAllowed;

        public HtmlViewModel(IAppState appState)
        {
            // Feed must exist before its Posts collection is subscribed to below. Its constructor
            // dependencies come from the container.
            Feed = Mvx.IocConstruct<FeedViewModel>();
            IsFeedAllowed = true;
            // Only a null user name turns the feed off; any other value leaves it on.
            if (appState.CurrentUserName == null)
            {
                IsFeedAllowed = false;
            }
            Feed.Posts.CollectionChanged += PostsOnCollectionChanged;
        }

        public FeedViewModel Feed
        {
            get
            {
                return _feed;
            }

            set
            {
                _feed = value;
                RaisePropertyChanged(() => Feed);
            }
        }

        public async Task LoadFeed()
        {
            try
            {
                // Every exception is caught here, so awaiting Load never fails because of the
                // feed.
                await Feed.Load(Uri);
            }
            catch (System.Exception exception)
            {
                HandleError(exception, ErrorMessages.AtFeedLoading);
            }
        }

        /// <summary>
        /// Loads the feed for an explicit url instead of the page's own Uri, with the same error
        /// handling.
        /// </summary>
        public async Task LoadFeed(string url)
        {
            try
            {
                await Feed.Load(url);
            }
            catch (System.Exception exception)
            {
                HandleError(exception, ErrorMessages.AtFeedLoading);
            }
        }

        public override async Task Load()
        {
            // Url raises a bound property change, so it is set on the main thread. That work is
            // not awaited and may finish after the flags below are set.
            InvokeOnMainThread(() => Url = Uri);
            // The page counts as loaded before the feed is fetched, so a slow or failing feed does
            // not hold the page in a loading state.
            IsLoading = false;
            IsLoaded = true;
            
            if (IsFeedAllowed)
            {
                await LoadFeed();
            }
        }

        public override void Stop()
        {
            // Unsubscribing before Feed.Stop keeps any collection changes made while stopping from
            // reaching the hooks. Load does not subscribe again.
            Feed.Posts.CollectionChanged -= PostsOnCollectionChanged;
            Feed.Stop();
            IsLoaded = false;
        }

        public string MimeType
        {
            get
            {
                return _mimeType;
            }

            set
            {
                _mimeType = value;
                RaisePropertyChanged(() => MimeType);
            }
        }

        public string Url
        {
            get
            {
                return _url;
            }

            set
            {
                _url = value;
                RaisePropertyChanged(() => Url);
            }
        }

        private void PostsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // A Reset carries no item lists, so the clear hook is its only signal. A Replace
            // supplies both NewItems and OldItems, so both loops below run.
            if (args.Action == NotifyCollectionChangedAction.Reset)
                OnPostBindingsCleared();

            if (args.NewItems != null)
            {
                // OfType skips any item that is not a PostViewModel.
                var postsViewModels = args.NewItems.OfType<PostViewModel>();
                foreach (var postViewModel in postsViewModels)
                {
                    // A post with a null Binding reaches the hook with a null PdfPostBinding.
                    OnPostBindingAdded(postViewModel, AsPdfPostBinding(postViewModel.Binding));
                }
            }

            if (args.OldItems != null)
            {
                var postsViewModels = args.OldItems.OfType<PostViewModel>();
                foreach (var postViewModel in postsViewModels)
                {
                    OnPostBindingRemoved(postViewModel, AsPdfPostBinding(postViewModel.Binding));
                }
            }
        }

        /// <summary>
        /// Empty hooks here; subclasses override them to react to post bindings.
        /// </summary>
        protected virtual void OnPostBindingAdded(PostViewModel post, PdfPostBinding binding)
        {
        }

        protected virtual void OnPostBindingRemoved(PostViewModel post, PdfPostBinding binding)
        {
        }

        protected virtual void OnPostBindingsCleared()
        {
        }

        /// <summary>
        /// Returns null for a null binding, otherwise the conversion from
        /// PdfPostBinding.FromBinding.
        /// </summary>
        public PdfPostBinding AsPdfPostBinding(PostBinding binding)
        {
            if (binding != null)
            {
                return PdfPostBinding.FromBinding(binding);
            }
            return null;
        }

        public bool IsFeedAllowed
        {
            get
            {
                return _isFeedAllowed;
            }

            set
            {
                _isFeedAllowed = value;
                RaisePropertyChanged(() => IsFeedAllowed);
            }
        }
    }
}
