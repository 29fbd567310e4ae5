/*
 * MvvmCross comments adapter whose first row is drawn with a header layout instead of the item
 * template. It also makes body text links clickable in every view it creates.
 */
using Android.Content;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;

namespace Client.UI.Android.Classes.Adapters
{
    internal class PostCommentsAdapterWithHeader : MvxAdapter
    {
        public PostCommentsAdapterWithHeader(Context context)
            : base(context)
        {
        }



        public PostCommentsAdapterWithHeader(Context context, IMvxAndroidBindingContext bindingContext)
            : base(context, bindingContext)
        {
        }

        /// <summary>
        /// Returns no view when ItemsSource is not set, and writes a trace line about it.
        /// </summary>
        protected override View GetView(int position, View convertView, ViewGroup parent, int templateId)
        {
            if (ItemsSource == null)
            {
                System.Diagnostics.Trace.WriteLine("GetView called when ItemsSource is null");
                return null;
            }

            var rawItem = GetRawItem(position);

            // Position 0 always uses the header layout, but its data context is still the first
            // raw item; every other position keeps the template it was given.
            if (position == 0)
                templateId = Resource.Layout.PostCommentsListHeaderView;

            return GetBindableView(convertView, rawItem, templateId);
        }
     

        /// <summary>
        /// This also runs for the header row, so the header layout must contain the comment body
        /// text view as well.
        /// </summary>
        protected override IMvxListItemView CreateBindableView(object dataContext, int templateId)
        {
            var res = base.CreateBindableView(dataContext, templateId);
            var view = res as View;

            if (view != null)
            {
                var bodyTextView = view.FindViewById<TextView >(Resource.Id.ItemListPostCommentDataTextView);
                bodyTextView.MovementMethod = LinkMovementMethod.Instance;
            }

            return res;
        }
    }
}
