/*
 * An ImageView whose height follows its measured width at a fixed ratio, so every item keeps the
 * same proportions at any width.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Client.UI.Android.Customization
{
    public class CollectionItemImageView : ImageView
    {
        protected CollectionItemImageView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public CollectionItemImageView(Context context) : base(context)
        {
        }

        public CollectionItemImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CollectionItemImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }


        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            var initialWidth = MeasuredWidth;
            // The cast truncates the product: a measured width of 200 gives 200 × 1.3539 = 270.78,
            // so the height is 270.
            var height = (int)(initialWidth * 1.3539d);
            SetMeasuredDimension(initialWidth, height);

        }
    }
}
