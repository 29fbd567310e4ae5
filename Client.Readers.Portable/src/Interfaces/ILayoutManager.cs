/*
 * Adds layout setup from screen size, page count and zoom settings to area navigation, exposing
 * the document area, all pages and the visible pages.
 */
using System.Collections.ObjectModel;
using Client.Readers.Portable.Models;

namespace Client.Readers.Portable.Interfaces
{
    public interface ILayoutManager : IAreaNavigation
    {
        void Initialize(Area screenArea, int pageCount, ZoomSettings zoomSettings);
        Area DocumentArea { get; }
        ReadOnlyCollection<DocumentPage> VisiblePages { get; }
        ReadOnlyCollection<DocumentPage> Pages { get; }
    }
}
