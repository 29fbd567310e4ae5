/*
 * A grid view that measures to the full height of all its rows instead of scrolling inside itself.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.Views;

namespace Client.UI.Android.Customization
{
    public class NonScrollableGridView : MvxGridView
    {
        public NonScrollableGridView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // The size is shifted so it fits the bits a MeasureSpec keeps for size. AtMost then
            // lets the grid take all the height its content needs.
            int expandSpec = MeasureSpec.MakeMeasureSpec(int.MaxValue >> 2, MeasureSpecMode.AtMost);
            base.OnMeasure (widthMeasureSpec, expandSpec);

           
            LayoutParameters.Height = MeasuredHeight;
        }
    }
}
