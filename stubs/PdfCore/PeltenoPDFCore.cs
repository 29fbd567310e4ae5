// Stand-in for the PDF engine's document core (Com.Pelteno.Pdf): it reads the document whole through
// a RandomAccessReadable and hands on to PdfPig for the page count, the outline, page sizes, the links
// of a page and text search. Pages are 0-based here; positions are in page points from the page's
// top-left corner. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Content;
using Android.Graphics;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Actions;
using UglyToad.PdfPig.Annotations;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Outline;

namespace Com.Pelteno.Pdf
{
    public class PeltenoPDFCore : Java.Lang.Object
    {
        private readonly object _lock = new object();
        private readonly RandomAccessReadable _readable;
        private PdfDocument _document;

        public PeltenoPDFCore(Context context, RandomAccessReadable readable)
        {
            _readable = readable;
            _document = PdfDocument.Open(ReadAll(readable));
        }

        public PagesMode PagesMode { get; set; }

        public bool HasOutline => GetOutline().Length > 0;

        public int CountPages()
        {
            lock (_lock)
            {
                return _document.NumberOfPages;
            }
        }

        // The outline depth first, in reading order.
        public OutlineItem[] GetOutline()
        {
            var items = new List<OutlineItem>();
            lock (_lock)
            {
                if (_document.TryGetBookmarks(out var bookmarks))
                {
                    foreach (var node in bookmarks.Roots)
                    {
                        Flatten(node, items);
                    }
                }
            }
            return items.ToArray();
        }

        public void OnDestroy()
        {
            lock (_lock)
            {
                _document?.Dispose();
                _document = null;
            }
            _readable.Close();
        }

        internal RectF PageBounds(int page)
        {
            lock (_lock)
            {
                var pdfPage = _document.GetPage(page + 1);
                return new RectF(0, 0, (float) pdfPage.Width, (float) pdfPage.Height);
            }
        }

        internal IList<LinkInfo> GetLinks(int page)
        {
            var links = new List<LinkInfo>();
            lock (_lock)
            {
                var pdfPage = _document.GetPage(page + 1);
                foreach (var annotation in pdfPage.GetAnnotations().Where(a => a.Type == AnnotationType.Link))
                {
                    var rect = ToPage(annotation.Rectangle, pdfPage.Height);
                    switch (annotation.Action)
                    {
                        case GoToAction goTo:
                            links.Add(new LinkInfoInternal(rect, goTo.Destination.PageNumber - 1));
                            break;
                        case UriAction uri:
                            links.Add(new LinkInfoExternal(rect, uri.Uri));
                            break;
                        case GoToRAction remote:
                            links.Add(new LinkInfoRemote(rect, remote.Filename));
                            break;
                    }
                }
            }
            return links;
        }

        // The boxes of the words that the text's hits on the page cover (case and runs of white space
        // ignored, across lines), or null when the page does not have it.
        internal RectF[] Search(string text, int page)
        {
            var needle = string.Join(" ", (text ?? "").Split((char[]) null, StringSplitOptions.RemoveEmptyEntries)).ToLowerInvariant();
            if (needle.Length == 0)
            {
                return null;
            }
            lock (_lock)
            {
                var pdfPage = _document.GetPage(page + 1);
                var words = pdfPage.GetWords().ToList();
                var joined = new StringBuilder();
                var owners = new List<int>();
                for (var i = 0; i < words.Count; i++)
                {
                    if (i > 0)
                    {
                        joined.Append(' ');
                        owners.Add(-1);
                    }
                    foreach (var c in words[i].Text)
                    {
                        joined.Append(char.ToLowerInvariant(c));
                        owners.Add(i);
                    }
                }
                var haystack = joined.ToString();
                var hit = new SortedSet<int>();
                for (var at = haystack.IndexOf(needle, StringComparison.Ordinal); at >= 0; at = haystack.IndexOf(needle, at + 1, StringComparison.Ordinal))
                {
                    hit.UnionWith(owners.Skip(at).Take(needle.Length).Where(w => w >= 0));
                }
                return hit.Count == 0 ? null : hit.Select(w => ToPage(words[w].BoundingBox, pdfPage.Height)).ToArray();
            }
        }

        private static void Flatten(BookmarkNode node, List<OutlineItem> items)
        {
            var page = node.GetType() == typeof(DocumentBookmarkNode) ? ((DocumentBookmarkNode) node).PageNumber - 1 : -1;
            items.Add(new OutlineItem(node.Level, node.Title, page, (node as UriBookmarkNode)?.Uri));
            foreach (var child in node.Children)
            {
                Flatten(child, items);
            }
        }

        private static RectF ToPage(PdfRectangle rect, double pageHeight)
        {
            return new RectF((float) rect.Left, (float) (pageHeight - rect.Top), (float) rect.Right, (float) (pageHeight - rect.Bottom));
        }

        private static byte[] ReadAll(RandomAccessReadable readable)
        {
            var bytes = new byte[readable.Length()];
            var chunk = new byte[64 * 1024];
            readable.Seek(0);
            for (var total = 0; total < bytes.Length;)
            {
                var read = readable.Read(chunk, Math.Min(chunk.Length, bytes.Length - total));
                if (read <= 0)
                {
                    break;
                }
                Array.Copy(chunk, 0, bytes, total, read);
                total += read;
            }
            return bytes;
        }
    }
}
