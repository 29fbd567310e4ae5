namespace Client.Core.Portable.Models
{
    public class RectF
    {
        public RectF()
        {
        }

        public RectF(float left, float top, float width, float height)
        {
            Left = left;
            Top = top;
            Right = left + width;
            Bottom = top + height;
        }

        public float Left { get; set; }
        public float Top { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }
    }
}
