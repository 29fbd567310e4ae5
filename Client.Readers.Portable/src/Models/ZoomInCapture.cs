/*
 * A Capture rectangle that also carries a zoom factor.
 */
namespace Client.Readers.Portable.Models
{
    public class ZoomInCapture : Capture
    {
        /// <summary>
        /// Zoom used when none is passed; as a const it is compiled into callers.
        /// </summary>
        public const int DefaultZoom = 1;

        public ZoomInCapture(float x, float y, float width, float height, float zoom = DefaultZoom)
            : base(x, y, width, height)
        {
            Zoom = zoom;
        }

        public float Zoom { get; private set; }
    }
}
