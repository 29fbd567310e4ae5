/*
 * Layout state exposed through ILayoutManager: the current capture, document area, and all and
 * visible pages. Only the class itself can set these.
 */
using System.Collections.ObjectModel;
using Client.Readers.Portable.Interfaces;
using Client.Readers.Portable.Models;

namespace Client.Readers.Portable.Classes.LayoutManagers
{
    public partial class SplitedPairsPdfLayoutManager : ILayoutManager
    {
        public Capture Capture { get; private set; }

        public Area DocumentArea { get; private set; }
        /// <summary>
        /// Read-only wrappers let callers see the page lists without adding or removing pages.
        /// </summary>
        public ReadOnlyCollection<DocumentPage> VisiblePages { get; private set; }
        public ReadOnlyCollection<DocumentPage> Pages { get; private set; }
    }
}
