/*
 * An ImageView that tints its image red when checked and gray when not, and ties that state to
 * Enabled. The first time Enabled is set, the current drawable is captured. From then on, setting
 * Enabled also sets Checked. Checked applies a SrcIn color filter to the captured drawable after
 * making it mutable, which keeps the image's shape and replaces its colors. Until Enabled has been
 * set once, changing Checked only stores the value.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Widget;

namespace Client.UI.Android.Customization
{
    public class EnableImageView : ImageView
    {

        public EnableImageView(Context context) : base(context)
        {
        }

        public EnableImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public EnableImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }
        private Drawable _drawable;
        private bool _checked;
      

        public override bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                if (_drawable == null)
                    _drawable = Drawable;
                base.Enabled = value;
                Checked = value;
            }
        }

        public bool Checked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                if (_drawable!=null)
                SetImageDrawable(_checked ? ColorDrawable(Color.Red) : ColorDrawable(Color.Gray));
            }
        }
        
        private Drawable ColorDrawable(Color color)
        {
            var drawable = _drawable.Mutate();
            drawable.SetColorFilter(color, PorterDuff.Mode.SrcIn);
            return drawable;
        }
    }
}
