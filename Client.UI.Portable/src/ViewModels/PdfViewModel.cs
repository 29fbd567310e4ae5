/*
 * Shows a PDF and keeps its highlights in step with the feed of posts about it. Load fetches the
 * title and the content stream through resolvers chosen by the address and its MIME type, then
 * loads the feed. The base class reports each post binding that is added, removed or cleared, and
 * this class mirrors those changes in Selections. Feed events in turn discard the pending
 * highlight, match the active highlight to the selected post, and turn a post's binding into a
 * page-change event for the view.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Client.Core.Portable.Helpers;
using Client.Core.Portable.Interfaces;
using Client.Core.Portable.Models;
using Client.UI.Portable.Interfaces.Converters;
using Portable.Localization;

namespace Client.UI.Portable.ViewModels
{
    /// <summary>
    /// A PDF document and its feed: the highlights of the posts about it, a new highlight that becomes
    /// the binding of a new post, and a post's page to go to
    /// </summary>
    public class PdfViewModel : HtmlViewModel
    {
        private readonly IContentReaderResolver _contentReaderResolver;
        private readonly ITitleProviderResolver _titleProviderResolver;
        private readonly IPdfBindingConverter _pdfBindingConverter;
        private Stream _data;
        private PdfSelectionViewModel _activeSelection;

        public PdfViewModel(IAppState appState,
            IContentReaderResolver contentReaderResolver,
            ITitleProviderResolver titleProviderResolver,
            IPdfBindingConverter pdfBindingConverter)
            : base(appState)
        {
            _contentReaderResolver = contentReaderResolver;
            _titleProviderResolver = titleProviderResolver;
            _pdfBindingConverter = pdfBindingConverter;
            Selections = new ObservableCollection<PdfSelectionViewModel>();
            // These three feed events link the feed's state back to the highlights. Feed comes
            // from the base class, so it must already exist when this constructor runs.
            Feed.NewBindingCleared += OnNewBindingCleared;
            Feed.SelectedPostChanged += OnSelectedPostChanged;
            Feed.BindingNavigated += OnBindingNavigated;
        }

        public Stream Data
        {
            get { return _data; }
            set
            {
                _data = value;
                RaisePropertyChanged(() => Data);
            }
        }

        public override async Task Load()
        {
            try
            {
                IsLoading = true;
                Title = await _titleProviderResolver.Resolve(Uri).GetTitle(Uri);
                // The MIME type is derived from the address's path, so the content reader is
                // chosen by both the address and the type that path implies.
                Data = await _contentReaderResolver.Resolve(Uri, MimeTypeHelper.FromPath(Uri)).ReadContent(Uri);
                // IsLoaded is set only when both fetches succeed. A failed title or content fetch
                // leaves it false and reports the error instead.
                IsLoaded = true;
            }
            catch (Exception ex)
            {
                HandleError(ex, ErrorMessages.AtPdfContentLoading);
            }
            finally
            {
                IsLoading = false;
            }

            // This check comes after the try block, so the feed loads even if the document failed.
            // For example, an address ending in "?page=3" loads the feed of the part before the
            // question mark.
            if (IsFeedAllowed)
            {
                // the posts are about the document, whatever page its address asks for
                await LoadFeed(Uri.Split('?')[0]);
            }
        }

        public ObservableCollection<PdfSelectionViewModel> Selections { get; private set; }

        protected override void OnPostBindingAdded(PostViewModel post, PdfPostBinding binding)
        {
            // A binding without a rectangle gets no highlight, so not every post has an entry in
            // Selections.
            if (binding != null && binding.Rect != null)
                Selections.Add(_pdfBindingConverter.ToViewModel(post.Id, binding));
        }

        protected override void OnPostBindingRemoved(PostViewModel post, PdfPostBinding binding)
        {
            // The match is by post id because a selection's Id is its post's id. Only the first
            // match is removed.
            var selection = Selections.FirstOrDefault(s => s.Id == post.Id);
            if (selection != null)
                Selections.Remove(selection);
        }

        protected override void OnPostBindingsCleared()
        {
            Selections.Clear();
        }

        /// <summary>
        /// The highlight being drawn
        /// </summary>
        public PdfSelectionViewModel NewSelection { get; set; }

        public event EventHandler NewSelectionCleared;

        /// <summary>
        /// Makes the new highlight the binding of the next post and opens the feed to write it
        /// </summary>
        public void AcceptSelection()
        {
            // The view must set NewSelection before calling this. The converter turns it into the
            // binding that the next post will carry.
            Feed.NewBinding = _pdfBindingConverter.ToBinding(NewSelection);
            Feed.IsVisible = true;
        }

        private void OnNewBindingCleared(object sender, EventArgs e)
        {
            // Runs when the feed drops its pending binding. The highlight being drawn is discarded
            // and the view is told so that it can erase it.
            NewSelection = null;
            var handler = NewSelectionCleared;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public PdfSelectionViewModel ActiveSelection
        {
            get { return _activeSelection; }
            set
            {
                // Assigning the selection that is already active raises nothing, so listeners hear
                // only real changes.
                if (_activeSelection == value)
                    return;
                _activeSelection = value;
                var handler = ActiveSelectionChanged;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }
        }

        public event EventHandler ActiveSelectionChanged;

        /// <summary>
        /// A highlight tapped on the page: it and its post are selected
        /// </summary>
        public void ActivateSelection(string id)
        {
            // Both lookups use the same id, because a highlight and its post share it. An unknown
            // id sets both to null.
            ActiveSelection = Selections.FirstOrDefault(s => s.Id == id);
            Feed.SelectedPost = Feed.Posts.FirstOrDefault(p => p.Id == id);
        }

        private void OnSelectedPostChanged(object sender, EventArgs e)
        {
            var post = Feed.SelectedPost;
            // When no post is selected, or the selected post has no highlight, no highlight is
            // active.
            ActiveSelection = post != null ? Selections.FirstOrDefault(s => s.Id == post.Id) : null;
        }

        /// <summary>
        /// The pages on the screen, from 1
        /// </summary>
        public int[] CurrentPageNumbers { get; set; }

        public event EventHandler<PageEventArgs> CurrentPageChanged;

        private void OnBindingNavigated(object sender, BindingEventArgs e)
        {
            int pageNumber;
            var handler = CurrentPageChanged;
            // The event fires only when it has a listener, the binding exists and its page number
            // parses. For example, "12" raises page 12, while a non-numeric value raises nothing.
            if (handler != null && e.Binding != null && int.TryParse(e.Binding.PageNumber, out pageNumber))
                handler(this, new PageEventArgs(pageNumber));
        }
    }
}
