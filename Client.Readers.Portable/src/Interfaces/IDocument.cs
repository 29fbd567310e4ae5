/*
 * Groups a document's navigation, search, annotation, rendering and layout services. Only the
 * layout manager is settable, and the document is IDisposable.
 */
using System;

namespace Client.Readers.Portable.Interfaces
{
    public interface IDocument : IDisposable
    {
        IPageNavigation PageNavigation { get; }
        IAreaNavigation AreaNavigation { get; }
        ITextSearcher Searcher { get; }
        IAnnotationProvider AnnotationProvider { get; }
        IDocumentRenderer Renderer { get; }
        ILayoutManager Manager { get; set; }
    }
}
