// Stand-in for the Android.Graphics types that the app uses: Color, PorterDuff.Mode, RectF and
// Drawable (which keeps its resource and colour filter; nothing is drawn).
namespace Android.Graphics
{
    public struct Color
    {
        public Color(int argb)
        {
            Argb = argb;
        }

        public int Argb { get; }

        public static Color Gray => new Color(unchecked((int) 0xFF888888));

        public static Color Red => new Color(unchecked((int) 0xFFFF0000));
    }

    public sealed class PorterDuff : Java.Lang.Object
    {
        public enum Mode
        {
            SrcIn = 5
        }
    }

    public sealed class RectF : Java.Lang.Object
    {
        public RectF(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public float Left { get; set; }

        public float Top { get; set; }

        public float Right { get; set; }

        public float Bottom { get; set; }

        public float Width()
        {
            return Right - Left;
        }

        public float Height()
        {
            return Bottom - Top;
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        internal Drawable(int resourceId)
        {
            ResourceId = resourceId;
        }

        internal int ResourceId { get; }

        internal Color? ColorFilter { get; private set; }

        public Drawable Mutate()
        {
            return this;
        }

        public void SetColorFilter(Color color, PorterDuff.Mode mode)
        {
            // Only the colour is kept and the mode is dropped; Android builds a
            // PorterDuffColorFilter from both and tints the drawing with it.
            ColorFilter = color;
        }
    }
}
