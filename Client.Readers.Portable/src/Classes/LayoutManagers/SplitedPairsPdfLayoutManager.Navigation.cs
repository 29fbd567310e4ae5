using System;
using System.Linq;
using Client.Readers.Portable.Models;

namespace Client.Readers.Portable.Classes.LayoutManagers
{
    /// <summary>
    /// Lays the pages out in pairs side by side, one pair per screen-high row, and moves a capture
    /// (the part of the document on the screen) over them.
    /// </summary>
    public partial class SplitedPairsPdfLayoutManager
    {
        private Area _screenArea;
        private ZoomSettings _zoomSettings;

        public void Initialize(Area screenArea, int pageCount, ZoomSettings zoomSettings)
        {
            _screenArea = screenArea;
            _zoomSettings = zoomSettings;

            var pageWidth = screenArea.Width / 2;
            var pageHeight = screenArea.Height;
            DocumentArea = new Area(screenArea.Width, (pageCount + 1) / 2 * pageHeight);
            Pages = Enumerable.Range(0, pageCount)
                .Select(i => new DocumentPage(i, new Capture(i % 2 * pageWidth, i / 2 * pageHeight, pageWidth, pageHeight)))
                .ToList()
                .AsReadOnly();

            SetCapture(0, 0, ZoomInCapture.DefaultZoom);
        }

        public void ZoomIn(float dz)
        {
            var capture = (ZoomInCapture) Capture;
            var zoom = Math.Min(Math.Max(capture.Zoom + dz, _zoomSettings.MinZoom), _zoomSettings.MaxZoom);
            var centerX = capture.X + capture.Width / 2;
            var centerY = capture.Y + capture.Height / 2;
            SetCapture(centerX - _screenArea.Width / zoom / 2, centerY - _screenArea.Height / zoom / 2, zoom);
        }

        public void Flipping(float dx, float dy)
        {
            var capture = (ZoomInCapture) Capture;
            SetCapture(capture.X + dx / capture.Zoom, capture.Y + dy / capture.Zoom, capture.Zoom);
        }

        private void SetCapture(float x, float y, float zoom)
        {
            var width = _screenArea.Width / zoom;
            var height = _screenArea.Height / zoom;
            x = Math.Max(Math.Min(x, DocumentArea.Width - width), 0);
            y = Math.Max(Math.Min(y, DocumentArea.Height - height), 0);
            Capture = new ZoomInCapture(x, y, width, height, zoom);
            VisiblePages = Pages
                .Where(p => p.Capture.X < x + width && x < p.Capture.X + p.Capture.Width
                            && p.Capture.Y < y + height && y < p.Capture.Y + p.Capture.Height)
                .ToList()
                .AsReadOnly();
        }
    }
}
