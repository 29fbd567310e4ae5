// Stand-in for Android's ImageView and ImageButton (Android.Widget): they keep the drawable they are
// given; nothing is drawn.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ImageView : View
    {
        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ImageView(Context context) : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var source = attrs?.GetAttributeValue(AndroidNs, "src");
            // Only a src of the form @drawable/ is loaded; any other value, such as a mipmap or a
            // color, leaves no image, unlike Android.
            if (source != null && source.StartsWith("@drawable/"))
            {
                SetImageResource(Resources.App.Id(source));
            }
        }

        public ImageView(Context context, IAttributeSet attrs, int defStyle) : this(context, attrs)
        {
        }

        public Drawable Drawable { get; private set; }

        public void SetImageDrawable(Drawable drawable)
        {
            Drawable = drawable;
        }

        public void SetImageResource(int resId)
        {
            Drawable = new Drawable(resId);
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
        }

        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
