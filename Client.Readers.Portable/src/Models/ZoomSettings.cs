namespace Client.Readers.Portable.Models
{
    public class ZoomSettings
    {
        public ZoomSettings(float minZoom, float maxZoom)
        {
            MinZoom = minZoom;
            MaxZoom = maxZoom;
        }

        public float MinZoom { get; private set; }
        public float MaxZoom { get; private set; }
    }
}
