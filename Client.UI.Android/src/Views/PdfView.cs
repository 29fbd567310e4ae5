/*
 * Shows a PDF document from a bound stream in a paged reader view, with a page seek bar, text
 * search, outline navigation and rectangle comments. OnCreateView finds the layout controls and
 * applies the bindings; assigning Data then builds the PDF core and reader view inside the
 * container found there. Page numbers move between 1-based document pages, seek bar progress and
 * reader view indices, using _isTwoPages and _offset. GoToPage, PageNumber, UpdateSeekBarValues
 * and SeekBarLabel all depend on those two fields, so they must stay consistent. The per-document
 * page, offset and mode are saved to shared preferences on pause and read back at the start of
 * each load.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Android.Runtime;
using Client.Core.Portable.Enums;
using Client.Core.Portable.Helpers;
using Client.Core.Portable.Interfaces;
using Client.Core.Portable.Models;
using Client.UI.Android.Customization;
using Client.UI.Portable.Enums;
using Client.UI.Portable.Interfaces;
using Client.UI.Portable.ViewModels;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.BindingContext;
using Com.Pelteno.Pdf;
using Java.IO;
using RectF = Android.Graphics.RectF;
using SelectionType = Client.Core.Portable.Enums.SelectionType;

namespace Client.UI.Android.Views
{
    public class PdfView : PageView<PdfViewModel>
    {
        /// <summary>
        /// 1-based document page to open after loading. It starts at 1 and is replaced by the saved
        /// page, or by the page index in the request URI when that is positive.
        /// </summary>
        private int _startPage = 1;
        /// <summary>
        /// Two-page pairing: -1 shows page 1 alone and pairs 2-3, 4-5 and so on; any other value (0
        /// when toggled) pairs 1-2, 3-4. The field keeps its value in single-page mode so it can be
        /// restored later.
        /// </summary>
        private int _offset = -1;
        /// <summary>
        /// Copied to the page adapter's Divide property on each load.
        /// </summary>
        private bool _isDivide;       
        private bool _isTwoPages = true;
        #region Fields
        private Animation _showSeekBarAnimation;
        private Animation _hideSeekBarAnimation;
        /// <summary>
        /// Capacity-one semaphore that keeps LoadAsync and CloseAsync from overlapping when Data
        /// changes quickly.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1);
        #endregion

        #region ControlsProperties
        private PeltenoPDFCore _core;
        private PdfSearchTask _searchTask;
        private RelativeLayout _pdfViewContainer;
        private OutlineItem[] _outline;

        private TextView _seekBarTextView;
        private RelativeLayout _seekBarLayout;
        private SearchView _searchView;
        private FeedView _feedView;

        public SeekBar SeekBar { get; private set; }
        internal PeltenoPDFReaderView ReaderView { get; set; }
        #endregion
        #region Properties
        private IMenuItem _drawNote;
        private IMenuItem _acceptNote;
        private IMenuItem _cancelNote;

        /// <summary>
        /// Assigning the same stream again does nothing. A non-null stream starts a load and null
        /// starts a close. Neither task is awaited, so the setter returns before the work is done.
        /// </summary>
        public Stream Data
        {
            get { return _data; }
            set
            {
                if(_data == value) return;

                _data = value;                

                try
                {
                    if (_data != null)
                        LoadAsync();
                    else
                        CloseAsync();
                }
                catch (Exception e)
                {
                    ViewModel.HandleError(e, global::Portable.Localization.ErrorMessages.AtPdfContentRendering);
                }
            }
        }
        private Stream _data;

        #endregion

        #region Loading

        /// <summary>
        /// Restores the saved settings first, because the core, the reader view and the offset
        /// below are all built from _isTwoPages and _offset.
        /// </summary>
        private async Task LoadAsync()
        {
            ViewModel.IsLoading = true;

            await _semaphore.WaitAsync();

            try
            {
                // Marks the current history page so it is not removed while the document is shown.
                ViewModel.History.CurrentPage.IsShouldNotBeRemoved = true;

                LoadReaderSettings();

                // Rebuilds the options menu so the pages-mode check state matches the settings
                // just loaded.
                Activity.InvalidateOptionsMenu();               
               
                //pdf view
                _core = new PeltenoPDFCore(Activity, new RandomAccessStreamWrapper(_data))
                {
                    PagesMode = _isTwoPages? PagesMode.Multiply : PagesMode.Single
                };

                // The core and the reader view get the same PagesMode. The pages-mode menu item
                // changes both of them together to keep them in step.
                ReaderView = new PeltenoPDFReaderView(Activity, 0)
                {
                    PagesMode = _isTwoPages? PagesMode.Multiply : PagesMode.Single,
                    Adapter = new PeltenoPDFPageAdapter(Activity, _core, new PdfLoadPageListener(this))
                };

                ((PeltenoPDFPageAdapter)ReaderView.Adapter).Divide = _isDivide;
                ReaderView.SetLinksEnabled(true);
                
                ReaderView.AddLinkInfoVisitor(new PdfLinkInfoVisitor(this));
                ReaderView.AddListener(new PdfReaderListener(this));

                // In single-page mode the offset is left unset, which matches the 0 used when
                // switching to single mode.
                if (_isTwoPages)
                    ReaderView.SetOffset(_offset);

                _searchTask = new PdfSearchTask(Activity, _core, ReaderView, this);

                // Provisional maximum of one step per page. UpdateSeekBarValues replaces it with
                // the spread-based maximum.
                SeekBar.Max = _core.CountPages() - 1;

                // Subscribed on every load and removed again in CloseAsync.
                SeekBar.ProgressChanged += SeekBarOnProgressChanged;
                SeekBar.StopTrackingTouch += SeekBarOnStopTrackingTouch;

                _pdfViewContainer.AddView(ReaderView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

                var pdfRequest = UriHelper.ParsePdfRequest(ViewModel.Uri, true);

                // A positive page index in the request URI takes priority over the page restored
                // from settings.
                if (pdfRequest.PageIndex > 0)
                    _startPage = pdfRequest.PageIndex;

                GoToPage(_startPage);
            }
            catch (Exception e)
            {
                ViewModel.HandleError(e, global::Portable.Localization.ErrorMessages.AtPdfContentRendering);
            }
            finally
            {
                _semaphore.Release();
                ViewModel.IsLoading = false;
            }
        }

        /// <summary>
        /// Only detaches the seek bar handlers, under the same semaphore as LoadAsync, so a close
        /// cannot run partway through a load.
        /// </summary>
        private async Task CloseAsync()
        {
            await _semaphore.WaitAsync();

            try
            {
                SeekBar.ProgressChanged -= SeekBarOnProgressChanged;
                SeekBar.StopTrackingTouch -= SeekBarOnStopTrackingTouch;
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Navigates only when the drag ends. Example in two-page mode with offset -1: progress 3
        /// gives page 6, and GoToPage(6) gives view index 3.
        /// </summary>
        private void SeekBarOnStopTrackingTouch(object sender, SeekBar.StopTrackingTouchEventArgs args)
        {
            var progress = args.SeekBar.Progress;
            var page = PageNumber(progress);

            GoToPage(page);
        }

        /// <summary>
        /// Refreshes the label live only for user drags. Programmatic Progress writes in
        /// UpdateSeekBarValues have FromUser false, so they do not loop back here.
        /// </summary>
        private void SeekBarOnProgressChanged(object sender, SeekBar.ProgressChangedEventArgs args)
        {                     
            if (args.FromUser && _core != null)
                UpdateSeekBar(args.Progress);
        }

        /// <summary>
        /// Reads the selection before posting to the UI thread and converts its 1-based page number
        /// to the reader's 0-based index. A null selection clears the highlight.
        /// </summary>
        public void OnActiveSelectionChanged(object s, EventArgs e)
        {
            if (ReaderView != null)
            {
                var selection = ViewModel.ActiveSelection;
                Activity.RunOnUiThread(() =>
                {
                    if (selection == null)
                        ReaderView.UnSelectRectangle();
                    else
                        ReaderView.SelectRectangle(selection.PageNumberAsInt - 1, selection.Id);
                });

           }
        }

        #endregion

        #region OverriddenMethods

        /// <summary>
        /// Controls and bindings are set up before returning the view. The Data binding can start a
        /// load, and that load needs the container and the seek bar found here.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = OnCreateView(inflater, container, savedInstanceState, Resource.Layout.PdfView); 
                   
            _pdfViewContainer = view.FindViewById<RelativeLayout>(Resource.Id.pdfViewContainer);
            _seekBarLayout = view.FindViewById<RelativeLayout>(Resource.Id.pdfViewSeekBarRelativeLayout);
            SeekBar = view.FindViewById<SeekBar>(Resource.Id.pdfViewSeekBar);
            _seekBarTextView = view.FindViewById<TextView>(Resource.Id.pdfViewSeekBarTextView);

            _feedView = new FeedView();

            LoadAnimations();

            var set = this.CreateBindingSet<PdfView, PdfViewModel>();

            set.Bind(this).For(x => x.Data).To(vm => vm.Data);

            set.Bind(_feedView)
                .For(x => x.ViewModel)
                .To(vm => vm.Feed);

            set.Apply();

            // View-model events subscribed here are removed again in OnDestroy.
            ViewModel.Selections.CollectionChanged += OnSelectionsChanged;
            ViewModel.NewSelectionCleared += OnNewSelectionCleared;
            ViewModel.ActiveSelectionChanged += OnActiveSelectionChanged;
            ViewModel.CurrentPageChanged += OnCurrentPageChanged;

            return view;
        }      

        private void LoadAnimations()
        {
            _showSeekBarAnimation = AnimationUtils.LoadAnimation(Activity, Resource.Animation.translate_from_below);
            // When showing, the bar becomes visible as the slide starts and the label appears only
            // when it ends. Hiding reverses this, so the label is never visible without the bar.
            _showSeekBarAnimation.AnimationStart += (ss, ee) =>
            {
                SeekBar.Visibility = ViewStates.Visible;
            };
            _showSeekBarAnimation.AnimationEnd += (ss, ee) =>
            {
                _seekBarTextView.Visibility = ViewStates.Visible;
            };

            _hideSeekBarAnimation = AnimationUtils.LoadAnimation(Activity, Resource.Animation.translate_to_below);
            _hideSeekBarAnimation.AnimationStart += (ss, ee) =>
            {
                _seekBarTextView.Visibility = ViewStates.Invisible;
            };
            _hideSeekBarAnimation.AnimationEnd += (ss, ee) =>
            {
                SeekBar.Visibility = ViewStates.Invisible;
            };
        }

        /// <summary>
        /// Does nothing until a document is loaded and the controls and animations exist. The
        /// values are refreshed before the slide so the bar shows the current position.
        /// </summary>
        public void ShowSeekBar()
        {
            if (_core == null
                || SeekBar == null
                || _seekBarTextView == null
                || _showSeekBarAnimation == null)
                return;

            UpdateSeekBar();
            _seekBarLayout.StartAnimation(_showSeekBarAnimation);
        }

        public  void HideSeekBar()
        {
            if (_core == null
                || SeekBar == null                
                || _seekBarTextView == null
                || _hideSeekBarAnimation == null)
                return;

            _seekBarLayout.StartAnimation(_hideSeekBarAnimation);
        }

        /// <summary>
        /// Uses the reader's displayed view index, which in two-page mode counts spreads, not
        /// pages.
        /// </summary>
        private void UpdateSeekBar()
        {
            if (ReaderView != null && _core != null)
                UpdateSeekBarValues(ReaderView.DisplayedViewIndex, _core.CountPages());
        }

        private void UpdateSeekBar(int pageIndex)
        {
            if (_core != null)           
              UpdateSeekBarValues(pageIndex, _core.CountPages());             
        }

        /// <summary>
        /// In two-page mode the maximum is the last spread index. With offset -1 and 10 pages the
        /// spreads are 1, 2-3 … 8-9, 10, so the maximum is 10/2 = 5. With offset 0 and 10 pages it
        /// is 4 (1-2 … 9-10); with 9 pages it is 9/2 = 4 (1-2 … 7-8, 9).
        /// </summary>
        private void UpdateSeekBarValues(int currentPageIndex, int pagesCount)
        {
            var maxValue = pagesCount - 1;

            if (_isTwoPages)
                if (_offset == -1)
                    maxValue = pagesCount / 2;
                else
                    maxValue = pagesCount % 2 == 0 ? pagesCount / 2 - 1 : pagesCount / 2;

            var label = SeekBarLabel(currentPageIndex, pagesCount, maxValue);

            if (SeekBar != null)
            {
                if (_seekBarTextView != null)
                    _seekBarTextView.Text = string.Format("{0} / {1}", label, pagesCount);

                SeekBar.Max = maxValue;
                // Progress is set after Max so the index is not limited by a smaller old maximum.
                SeekBar.Progress = currentPageIndex;
            }
        }

        /// <summary>
        /// Builds the page label for a seek bar index. With offset -1, index 0 is "1", middle
        /// indices are 2i-(2i+1), and the last index is "10" for 10 pages or "8-9" for 9 pages.
        /// With offset 0, indices are (2i+1)-(2i+2), except a last single page such as "9" for 9
        /// pages.
        /// </summary>
        private string SeekBarLabel(int pageIndex, int pagesCount, int maxValue)
        {
            string label;
            
            if (_isTwoPages)
            {
                if (_offset == -1)                
                        if (pageIndex == 0)
                            label = CurrentPageNumbers(pageIndex + 1, 0);
                        else if (pageIndex == maxValue)
                            label = pagesCount % 2 == 0 ?
                                CurrentPageNumbers(pageIndex * 2, 0) :
                                CurrentPageNumbers(pageIndex*2, pageIndex*2 + 1);                                 
                        else
                            label = CurrentPageNumbers(pageIndex * 2, pageIndex * 2 + 1);                                            
                
                else
                    if (pageIndex == maxValue)
                        label = pagesCount % 2 == 0 ? 
                            CurrentPageNumbers(pageIndex * 2 + 1, pageIndex * 2 + 2) : 
                            CurrentPageNumbers(pageIndex * 2 + 1, 0);
                    else
                        label = CurrentPageNumbers(pageIndex * 2 + 1, pageIndex * 2 + 2);                    
            }
            else
                label = CurrentPageNumbers(pageIndex + 1, 0);

            return label;
        }

        /// <summary>
        /// Gives "a-b" only when the second number follows the first. A second number of 0 gives
        /// just the first, and a first number of 0 or less gives "-".
        /// </summary>
        private string CurrentPageNumbers(int firstPageNumber, int secondPageNumber)
        {
            var label = "";
            if (firstPageNumber > 0 && secondPageNumber == firstPageNumber + 1)
                label = label + firstPageNumber + "-" + secondPageNumber;
            else if (firstPageNumber > 0)
                label = label + firstPageNumber;
            else
                label = "-";

            return label;
        }

        /// <summary>
        /// Page numbers of zero or less are ignored.
        /// </summary>
        private void OnCurrentPageChanged(object sender, PageEventArgs e)
        {
            if (e.PageNumber > 0)
                GoToPage(e.PageNumber);
        }

        /// <summary>
        /// Cancels a rectangle in progress and puts the menu back to its draw-note state, the same
        /// steps as the cancel-note menu item.
        /// </summary>
        private void OnNewSelectionCleared(object sender, EventArgs e)
        {
            if (ReaderView != null)
            {
                ReaderView.CancelDrawingRectangle();
                _acceptNote.SetVisible(false);
                _cancelNote.SetVisible(false);
                _drawNote.SetVisible(true);
            }
        }

        /// <summary>
        /// Turns each selection's left/top/right/bottom into an Android RectF carrying its id, and
        /// replaces the page's rectangles with that list.
        /// </summary>
        public void DrawSelections(IPeltenoPDFView page, IEnumerable<PdfSelectionViewModel> selections)
        {
            var selectionRects = selections.Select(r => new ReaderViewSelection {Rect = new RectF(r.Rect.Left, r.Rect.Top, r.Rect.Right, r.Rect.Bottom), Id = r.Id}).ToList();

            page.SetRectangles(selectionRects);
        }

        /// <summary>
        /// Redraws only loaded pages whose page number occurs in the added or removed items. Each
        /// such page gets every selection currently on it, not just the changed ones.
        /// </summary>
        private void OnSelectionsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (ReaderView != null)
            {               
                var views = ReaderView.LoadedPages;

                foreach (var view in views)
                {                                 
                    var pageNumber = view.GetPageNumber();

                    var needDrawNewSelection = e.NewItems != null && e.NewItems.OfType<PdfSelectionViewModel>().Any(x => x.PageNumber == pageNumber);
                    var needDrawOldSelection = e.OldItems != null && e.OldItems.OfType<PdfSelectionViewModel>().Any(x => x.PageNumber == pageNumber);                    

                    if (needDrawNewSelection || needDrawOldSelection)
                        DrawSelections(view, ViewModel.Selections.Where(x => x.PageNumber == pageNumber));
                }
            }
        }

        /// <summary>
        /// Clears the adapter's cached page sizes before refreshing, because a pages-mode change
        /// alters how pages are laid out.
        /// </summary>
        private void UpdatePdfView()
        {
            ((PeltenoPDFPageAdapter) ReaderView.Adapter).ClearPageSizes();
            ReaderView.Refresh();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.PdfViewMenu, menu);

            // The check mark reflects _isTwoPages, which LoadReaderSettings may have changed
            // before LoadAsync rebuilds this menu.
            var pagesModeItem = menu.FindItem(Resource.Id.pdfViewPagesMode);
            if (_isTwoPages)
                pagesModeItem.SetChecked(true);
            else
                pagesModeItem.SetChecked(false);
            
            _drawNote = menu.FindItem(Resource.Id.pdfViewDrawNote);
            _acceptNote = menu.FindItem(Resource.Id.pdfViewOkNote);
            _cancelNote = menu.FindItem(Resource.Id.pdfViewCancelNote);

            var searchItem = menu.FindItem(Resource.Id.pdfViewSearchView);
            _searchView = (SearchView)searchItem.ActionView;
            var searchForward = menu.FindItem(Resource.Id.pdfViewSearchForward);
            var searchBack = menu.FindItem(Resource.Id.pdfViewSearchBack);
            
            // Clears the last search result and hides the forward/back items. Setting Handled to
            // false leaves the default close behaviour of the search view in place.
            _searchView.Close += ((sender, args) =>
            {
                SearchTaskResult.Set(null);
                _searchView.ClearFocus();
                searchForward.SetVisible(false);
                searchBack.SetVisible(false);
                if (ReaderView != null) ReaderView.ResetupChildren();
                args.Handled = false;
            });
            _searchView.QueryTextSubmit += (sender, args) =>
            {
                // Direction 0 searches from the current position without stepping. Search reads
                // that position from the reader view.
                Search(_searchView.Query, 0);
                    _searchView.ClearFocus();
            };
            _searchView.QueryTextChange += (sender, args) =>
            {
                // Forward and back stay disabled while the query is empty or only whitespace.
                if (_searchView.Query.Trim() != "")
                {
                    searchForward.SetEnabled(true);
                    searchBack.SetEnabled(true);
                }
                else
                {
                    searchForward.SetEnabled(false);
                    searchBack.SetEnabled(false);
                }
            };
            _searchView.QueryTextFocusChange += (sender, args) =>
            {
                if (_searchView.HasFocus)
                {
                    searchForward.SetVisible(true);
                    searchBack.SetVisible(true);
                }               
            };

            var feed = menu.FindItem(Resource.Id.pdfViewFeed);

            // When the feed is not allowed, both the feed item and note drawing are hidden.
            if (!ViewModel.IsFeedAllowed)
            {
                _drawNote.SetVisible(false);                
                feed.SetVisible(false);
            }
            else
            {
                _drawNote.SetVisible(true);
                feed.SetVisible(true);
            }
 

            base.OnCreateOptionsMenu(menu, inflater);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // While no document is loaded, every item goes straight to the base handler.
            if (ReaderView != null && _core != null)
            {
                switch (item.ItemId)
                {
                    case Resource.Id.pdfViewSearchForward:
                        if (_searchView != null)
                        {
                            Search(_searchView.Query, 1);
                            _searchView.ClearFocus();
                        }
                        return true;

                    case Resource.Id.pdfViewSearchBack:
                        if (_searchView != null)
                        {
                            Search(_searchView.Query, -1);
                            _searchView.ClearFocus();
                        }
                        return true;

                    // Switches the reader into drawing mode and swaps the draw item for accept and
                    // cancel.
                    case Resource.Id.pdfViewDrawNote:
                        ReaderView.ViewMode = ReaderMode.Drawing;                        
                        _drawNote.SetVisible(false);
                        _acceptNote.SetVisible(true);
                        _cancelNote.SetVisible(true);
                        return true;

                    case Resource.Id.pdfViewOkNote:
                        ReaderView.ViewMode = ReaderMode.Viewing;
                        _acceptNote.SetVisible(false);
                        _cancelNote.SetVisible(false);
                        _drawNote.SetVisible(true);

                        // Returns to viewing mode and, if a rectangle was drawn, stores it as the
                        // new active comment selection and accepts it.
                        var drawPageView = ReaderView.CurrentDrawPageView;
                        if (drawPageView != null)
                        {
                            var drawRect = drawPageView.DrawingRectangle;

                            if (drawRect != null)
                            {
                                ViewModel.NewSelection =
                                    new PdfSelectionViewModel
                                    {
                                        PageNumber = drawPageView.GetPageNumber(),
                                        IsActive = true,
                                        Rect = new Core.Portable.Models.RectF(drawRect.Left, drawRect.Top, drawRect.Width(), drawRect.Height()),
                                        Type = SelectionType.Comment
                                    };

                                ViewModel.AcceptSelection();
                            }
                        }
                        return true;

                    case Resource.Id.pdfViewCancelNote:
                        ReaderView.CancelDrawingRectangle();
                        _acceptNote.SetVisible(false);
                        _cancelNote.SetVisible(false);
                        _drawNote.SetVisible(true);
                        return true;

                    case Resource.Id.pdfViewFeed:
                        // Toggles feed visibility, then falls through to the base handler instead
                        // of returning true.
                        ViewModel.Feed.IsVisible = !ViewModel.Feed.IsVisible;
                        break;                   

                    case Resource.Id.pdfViewPagesMode:
                        // Single-page mode always uses offset 0 on the reader, but _offset itself
                        // is kept and set on the reader again when two-page mode returns.
                        if (_isTwoPages)
                        {
                            ReaderView.SetOffset(0);
                            ReaderView.PagesMode = PagesMode.Single;
                            _core.PagesMode = PagesMode.Single;
                            _isTwoPages = false;
                        }
                        else
                        {
                            ReaderView.PagesMode = PagesMode.Multiply;
                            _core.PagesMode = PagesMode.Multiply;
                            _isTwoPages = true;
                            ReaderView.SetOffset(_offset);
                        }

                        // After a mode change, cached page sizes are cleared and the seek bar is
                        // hidden and recalculated, because spread indices and the maximum have
                        // changed.
                        item.SetChecked(_isTwoPages);
                        UpdatePdfView();
                        HideSeekBar();
                        UpdateSeekBar();
                        return true;

                    case Resource.Id.pdfViewPagesOffset:
                        // The offset flips between -1 and 0 only in two-page mode. In single-page
                        // mode the reader is just set to 0 again.
                        if (_isTwoPages)
                            if (_offset == 0)
                                _offset = -1;
                            else
                                _offset = 0;
                        
                        ReaderView.SetOffset(_isTwoPages ? _offset : 0);

                        UpdateSeekBar();

                        return true;

                    case Resource.Id.pdfViewBookContents:
                        // The outline dialog reports back through OnActivityResult using
                        // OutlineRequest as the request code.
                        var outlineFrag = new OutlineDialogFragment(_core);
                        outlineFrag.SetTargetFragment(this, OutlineDialogFragment.OutlineRequest);
                        outlineFrag.Show(FragmentManager.BeginTransaction(), "outline");
                        return true;
                }
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Turns the displayed view index into a page index. In two-page mode a spread counts two
        /// pages, and a forward search starts from the second page of the spread. Example: spread 3
        /// forward gives 7.
        /// </summary>
        private void Search(string searchText, int direction)
        {
            //search
            if (_searchTask != null)
            {
                var index = ReaderView.DisplayedViewIndex;
                var result = SearchTaskResult.Get();
                try
                {
                    index *= ReaderView.PagesMode == PagesMode.Multiply ? 2 : 1;
                    if (direction == 1 && ReaderView.PagesMode == PagesMode.Multiply)
                        index++;

                    // When there is no previous result, the start index moves one step against the
                    // direction. Example: spread 3 forward gives 6 instead of 7. The same value is
                    // passed as both index arguments.
                    if (result == null && direction != 0)
                        index += (direction > 0 ? -1 : 1);
                    _searchTask.Go(searchText, direction, index, index);
                }
                catch (UnsupportedEncodingException e)
                {
                    e.PrintStackTrace();
                }
            }
        }

        /// <summary>
        /// Maps a 1-based page to a view index on the UI thread. With offset -1, pages 2 and 3 map
        /// to 2/2 = 1 and 3/2 = 1. With offset 0, page 4 maps to 4/2-1 = 1 and page 3 to 3/2 = 1.
        /// In single mode page p maps to p-1.
        /// </summary>
        public void GoToPage(int page)
        {
            Activity.RunOnUiThread(() =>
            {
                if (ReaderView != null)
                {
                    int index;
                    if (_isTwoPages)                    
                        if (_offset == -1)
                            index = page/2;
                        else
                            index = page % 2 == 0 ? page / 2 - 1 : page / 2;                    
                    else
                        index = page - 1;

                    ReaderView.DisplayedViewIndex = index;
                }
                // Runs even when no reader view exists. UpdateSeekBar itself does nothing then.
                UpdateSeekBar();
            });
        }

        /// <summary>
        /// Removes the handlers added in OnCreateView, stops the view model and removes the feed
        /// fragment. It also detaches the reader's adapter before destroying the core, then clears
        /// all bindings.
        /// </summary>
        public override void OnDestroy()
        {
            ViewModel.Selections.CollectionChanged -= OnSelectionsChanged;
            ViewModel.NewSelectionCleared -= OnNewSelectionCleared;
            ViewModel.ActiveSelectionChanged -= OnActiveSelectionChanged;
            ViewModel.CurrentPageChanged -= OnCurrentPageChanged;
            ViewModel.Stop();

            if (_feedView != null && FragmentManager != null)
                FragmentManager.BeginTransaction().Remove(_feedView).Commit();

            if (ReaderView != null)
            {
                ReaderView.Adapter = null;                
                ReaderView.DestroyDrawingCache();
                ReaderView = null;
            }

            _outline = null;
            _searchView = null;

            if (_core != null)
                _core.OnDestroy();

            this.ClearAllBindings();
            GC.Collect();
            base.OnDestroy();

        }

        /// <summary>
        /// Saves the current page, offset and mode so the next load of this document reopens them.
        /// </summary>
        public override void OnPause()
        {
            SaveReaderSettings();
            MainView.LockFeedView(_feedView);
            base.OnPause();
        }
        
        /// <summary>
        /// The feed view is unlocked only when the view model allows the feed.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();

            if (ViewModel.IsFeedAllowed)
                MainView.UnlockFeedView(_feedView);        
        }

        /// <summary>
        /// Handles the outline dialog result. A "LINK" extra is navigated on a background task
        /// through the resolved navigator. Otherwise the "PAGE" extra is treated as a page number
        /// for GoToPage.
        /// </summary>
        public override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (requestCode == OutlineDialogFragment.OutlineRequest && resultCode == Result.Ok && data != null && data.Extras != null)
            {
                var link = data.Extras.GetString("LINK");
                if (link != null)
                {
                    var navigator = Cirrious.CrossCore.Mvx.Resolve<INavigator>();
                    Task.Run(() => navigator.Navigate(link, Target.Self));
                    return;
                }

                var page = data.Extras.GetInt("PAGE");
                GoToPage(page);
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Turns a seek bar or view index into the first page number of that spread. In two-page
        /// mode index 0 is always page 1; otherwise offset -1 gives 2i (index 3 → 6) and offset 0
        /// gives 2i+1 (index 3 → 7). Single mode gives i+1.
        /// </summary>
        private int PageNumber(int pageIndex)
        {
            int pageNumber;
            if (_isTwoPages)
                if (pageIndex == 0)
                    pageNumber = 1;
                else if (_offset == -1)
                    pageNumber = pageIndex * 2;
                else
                    pageNumber = pageIndex * 2 + 1;                
            else
                pageNumber = pageIndex + 1;

            return pageNumber;
        }

        /// <summary>
        /// Falls back to page 1 when no reader view exists or reading its index throws.
        /// </summary>
        public int CurrentFirstPageNumber()
        {
            try
            {
                if(ReaderView != null)
                {
                    return PageNumber(ReaderView.DisplayedViewIndex);
                }
                return 1;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        /// <summary>
        /// Keys are built from the document URI without its query, so requests that differ only in
        /// their query share one set of settings. Any failure is ignored.
        /// </summary>
        private void SaveReaderSettings()
        {
            try
            {
                var uri = UriWithoutQuery(ViewModel.Uri);

                var settings = Activity.GetSharedPreferences("PdfSettings", FileCreationMode.Private);

                settings.Edit()
                    .PutInt("reader_page_" + uri, this.CurrentFirstPageNumber())
                    .PutInt("reader_offset_" + uri, _offset)
                    .PutBoolean("reader_pages_mode_" + uri, _isTwoPages)                    
                    .Commit();
            }
            catch (Exception)
            {
            }
        } 
       
        /// <summary>
        /// Missing keys fall back to page 1, offset 0 and two-page mode. Any failure leaves the
        /// current field values as they are.
        /// </summary>
        private void LoadReaderSettings()
        {
            try
            {
                var uri = UriWithoutQuery(ViewModel.Uri);

                var settings = Activity.GetSharedPreferences("PdfSettings", FileCreationMode.Private);
          
                _startPage = settings.GetInt("reader_page_" + uri, 1);
                _offset = settings.GetInt("reader_offset_" + uri, 0);
                _isTwoPages = settings.GetBoolean("reader_pages_mode_" + uri, true);
            }
            catch (Exception)
            {
            }
        }        

        /// <summary>
        /// Setting Query to null on UriBuilder removes the query string from the rebuilt URI.
        /// </summary>
        private string UriWithoutQuery(string uri)
        {
            return new UriBuilder(uri) {Query = null}.ToString();            
        }        
        #endregion
    }
}
