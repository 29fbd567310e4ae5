using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Outline;
using UglyToad.PdfPig.Outline.Destinations;
using UglyToad.PdfPig.Writer;

namespace Client.Tests.Pdf
{
    /// <summary>
    /// PDFs for the reader tests: six pages of 200 x 300 points, "Page N" on each and "garden" on the
    /// even ones. Page 1 links to page 5 (tap at 50, 190 from its top-left) and to a URI (at 50, 240).
    /// The outline: "Three" (page 3) with "Site" (the URI) under it, then "Notes", an entry of another
    /// file, which gives neither a page nor a link.
    /// </summary>
    internal static class TestPdf
    {
        public static byte[] Make(string uri)
        {
            var builder = new PdfDocumentBuilder();
            var font = builder.AddStandard14Font(Standard14Font.Helvetica);
            for (var i = 1; i <= 6; i++)
            {
                var page = builder.AddPage(200, 300);
                page.AddText("Page " + i + (i % 2 == 0 ? " garden" : ""), 12, new PdfPoint(20, 250), font);
                if (i == 1)
                {
                    page.AddLink(Destination(5), new PdfRectangle(20, 100, 100, 120));
                    page.AddLink(uri, new PdfRectangle(20, 50, 100, 70));
                }
            }
            builder.Bookmarks = new Bookmarks(new BookmarkNode[]
            {
                new DocumentBookmarkNode("Three", 0, Destination(3), new[] { new UriBookmarkNode("Site", 1, uri, new BookmarkNode[0]) }),
                new DocumentBookmarkNode("Notes", 0, Destination(1), new BookmarkNode[0])
            });
            // PdfPig writes an outline entry only with a destination: make "Notes" go to another file
            var text = Encoding.Latin1.GetString(builder.Build());
            var from = text.IndexOf("(Notes)") + 7;
            var to = text.IndexOf(">>", from);
            return Encoding.Latin1.GetBytes(text.Substring(0, from) + " /A<</S/GoToR/F(o.pdf)/D[0/Fit]>>".PadRight(to - from) + text.Substring(to));
        }

        public static string Write(string path, string uri = "file:///nowhere.pdf")
        {
            File.WriteAllBytes(path, Make(uri));
            return path;
        }

        /// <summary>A zip bundle whose main file is the PDF</summary>
        public static string WriteBundle(string path)
        {
            using (var zip = new ZipOutputStream(File.Create(path)))
            {
                zip.PutNextEntry(new ZipEntry("data/book.pdf"));
                zip.Write(Make("file:///nowhere.pdf"));
                zip.PutNextEntry(new ZipEntry("meta/.bundleprops"));
                zip.Write(Encoding.UTF8.GetBytes(Bundles.TestBundle.Attribute("main_file", "string", "\"/book.pdf\"")));
            }
            return path;
        }

        private static ExplicitDestination Destination(int page)
        {
            return new ExplicitDestination(page, ExplicitDestinationType.FitPage, ExplicitDestinationCoordinates.Empty);
        }
    }
}
