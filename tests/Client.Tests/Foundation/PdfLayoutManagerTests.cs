/*
 * Checks the pair layout on an 800 by 600 screen with five pages: the frame of each page, how far
 * the visible window can be moved, and how zooming about the centre is held between its limits.
 */
using System.Linq;
using Client.Readers.Portable.Classes.LayoutManagers;
using Client.Readers.Portable.Models;
using Xunit;

namespace Client.Tests.Foundation
{
    public class PdfLayoutManagerTests
    {
        private static SplitedPairsPdfLayoutManager Create()
        {
            var manager = new SplitedPairsPdfLayoutManager();
            // Five pages make three rows (0-1, 2-3, 4), so the document is 800 wide and 3 × 600 =
            // 1800 high. Zoom is allowed from 0.5 to 4.
            manager.Initialize(new Area(800, 600), 5, new ZoomSettings(0.5f, 4));
            return manager;
        }

        [Fact]
        public void PagesStandInPairsOnePairAScreen()
        {
            var manager = Create();

            Assert.Equal(800, manager.DocumentArea.Width);
            Assert.Equal(1800, manager.DocumentArea.Height);
            var third = manager.Pages[3].Capture;
            Assert.Equal(new[] { 400f, 600f, 400f, 600f }, new[] { third.X, third.Y, third.Width, third.Height });
            Assert.Equal(0, manager.Pages[4].Capture.X);
            Assert.Equal(new[] { 0, 1 }, manager.VisiblePages.Select(p => p.Index));
        }

        [Fact]
        public void FlippingMovesTheCaptureInsideTheDocument()
        {
            var manager = Create();

            manager.Flipping(100, 300);
            // The document is exactly as wide as the screen, so the sideways move leaves X at 0.
            Assert.Equal(0, manager.Capture.X);
            Assert.Equal(300, manager.Capture.Y);
            Assert.Equal(new[] { 0, 1, 2, 3 }, manager.VisiblePages.Select(p => p.Index));

            manager.Flipping(0, 5000);
            // The window can go no lower than 1800 - 600 = 1200, where only the last row, page 4
            // alone, is inside it.
            Assert.Equal(1200, manager.Capture.Y);
            Assert.Equal(new[] { 4 }, manager.VisiblePages.Select(p => p.Index));
        }

        [Fact]
        public void ZoomKeepsTheCentreAndStaysWithinItsSettings()
        {
            var manager = Create();

            manager.ZoomIn(1);
            var capture = (ZoomInCapture) manager.Capture;
            // Zoom 1 + 1 = 2 halves the window to 400 × 300 and keeps its centre at (400, 300), so
            // the window starts at (200, 150) and stays within row 0.
            Assert.Equal(new[] { 2f, 200f, 150f, 400f, 300f }, new[] { capture.Zoom, capture.X, capture.Y, capture.Width, capture.Height });
            Assert.Equal(new[] { 0, 1 }, manager.VisiblePages.Select(p => p.Index));

            manager.Flipping(200, 0);
            // The expected 300 is 200 plus the 200-unit move halved at zoom 2.
            Assert.Equal(300, manager.Capture.X);

            manager.ZoomIn(10);
            Assert.Equal(4, ((ZoomInCapture) manager.Capture).Zoom);
            manager.ZoomIn(-10);
            Assert.Equal(0.5f, ((ZoomInCapture) manager.Capture).Zoom);
            // At zoom 0.5 the window is wider than the document, so X falls back to 0.
            Assert.Equal(0, manager.Capture.X);
        }
    }
}
