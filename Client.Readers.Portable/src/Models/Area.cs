/*
 * Float width and height that only this assembly can change after construction.
 */
namespace Client.Readers.Portable.Models
{
    public class Area
    {
        public Area(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; internal set; }
        public float Height { get; internal set; }
    }
}
