/*
 * MvvmCross list adapter for post comments. It makes links inside each comment's body text
 * clickable when the item view is created.
 */
using Android.Content;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;

namespace Client.UI.Android.Classes.Adapters
{
    internal class PostCommentsAdapter : MvxAdapter
    {
        public PostCommentsAdapter(Context context)
            : base(context)
        {
        }
        

        public PostCommentsAdapter(Context context, IMvxAndroidBindingContext bindingContext)
            : base(context, bindingContext)
        {
        }

        /// <summary>
        /// Runs only for newly created item views; recycled views keep the link movement method
        /// they already have. The item layout must contain the comment body text view.
        /// </summary>
        protected override IMvxListItemView CreateBindableView(object dataContext, int templateId)
        {
            var res = base.CreateBindableView(dataContext, templateId);
            var view = res as View;

            if (view != null)
            {
                var bodyTextView = view.FindViewById<TextView>(Resource.Id.ItemListPostCommentDataTextView);
                bodyTextView.MovementMethod = LinkMovementMethod.Instance;
            }

            return res;
        }
    }
}
