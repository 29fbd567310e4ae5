/*
 * MvvmCross list adapter for feed items. When an item view is first created, it makes links in the
 * body text clickable and gives the nested comments list its own PostCommentsAdapter that shares
 * this adapter's binding context.
 */
using Android.Content;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;

namespace Client.UI.Android.Classes.Adapters
{
    internal class FeedViewListAdapter : MvxAdapter
    {
        public FeedViewListAdapter(Context context)
            : base(context)
        {
        }



        public FeedViewListAdapter(Context context, IMvxAndroidBindingContext bindingContext)
            : base(context, bindingContext)
        {
        }

        /// <summary>
        /// Runs only when a new item view is built, not when a recycled view is rebound. The item
        /// layout must contain both the body text view and the comments list.
        /// </summary>
        protected override IMvxListItemView CreateBindableView(object dataContext, int templateId)
        {
            var res = base.CreateBindableView(dataContext, templateId);
            var view = res as View;

            if (view != null)
            {
                var bodyTextView = view.FindViewById<TextView>(Resource.Id.ItemListFeedViewDataTextView);
                bodyTextView.MovementMethod = LinkMovementMethod.Instance;
                var listView = view.FindViewById<MvxListView>(Resource.Id.ItemListFeedViewCommentsListView);
                listView.Adapter = new PostCommentsAdapter(Context, BindingContext);
            }                            

            return res;
        }
    }
}
