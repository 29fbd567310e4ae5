/*
 * Keeps a tab's navigation as back and forward stacks of pages around a current page. Push clears
 * the forward stack, while Back and Forward move the current page onto the opposite stack. Each
 * page that is left is kept or disposed by its IsShouldNotBeRemoved flag. Whether the history is
 * focused decides whether an entered page is active. Setting CurrentPage tells a TabViewModel tab
 * that its Page changed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Client.UI.Portable.Interfaces;
using Client.UI.Portable.ViewModels;

namespace Client.UI.Portable.Classes
{
    /// <summary>
    /// The pages of a tab, back and forward. A page that is left goes into the history only when
    /// it is marked IsShouldNotBeRemoved (its content has loaded); any other page is removed.
    /// </summary>
    public class History : IHistory
    {
        private readonly ITab _tab;
        private readonly IPageFactory _pageFactory;
        private readonly Stack<IPage> _back = new Stack<IPage>();
        private readonly Stack<IPage> _forward = new Stack<IPage>();
        private IPage _currentPage;
        private bool _isFocused;

        public History(ITab tab)
        {
            _tab = tab;
            _pageFactory = Mvx.Resolve<IPageFactory>();
        }

        public IPage CurrentPage
        {
            get { return _currentPage; }
            set
            {
                _currentPage = value;
                var tab = _tab as TabViewModel;
                if (tab != null)
                    tab.RaisePropertyChanged(() => tab.Page);
            }
        }

        public IPage NewContentPage(string uri, string mimeType)
        {
            var page = _pageFactory.Create();
            page.DefineAsContent(uri, mimeType);
            return page;
        }

        public void Push(string uri)
        {
            var page = _pageFactory.Create();
            page.DefineAsDefault(uri);
            Push(page);
        }

        public void Push(IPage page)
        {
            // A push starts a new branch: pages ahead are disposed, and the current page goes onto
            // the back stack or is disposed.
            Clear(_forward);
            Leave(_back);
            ((IAttachToHistory) page).Attach(this);
            ((IAttachToTab) page).Attach(_tab);
            // start is true, so a pushed page always builds and loads its view model.
            Enter(page, true);
        }

        public void Focus()
        {
            _isFocused = true;
            if (CurrentPage != null)
            {
                CurrentPage.IsActive = true;
                CurrentPage.Show();
            }
        }

        public void Unfocus()
        {
            _isFocused = false;
            if (CurrentPage != null)
                CurrentPage.IsActive = false;
        }

        public bool CanBack()
        {
            return _back.Count > 0;
        }

        /// <summary>
        /// Callers check CanBack first: Pop on an empty stack throws InvalidOperationException,
        /// which surfaces through the returned task.
        /// </summary>
        public async Task Back()
        {
            Leave(_forward);
            Enter(_back.Pop(), false);
        }

        public bool CanForward()
        {
            return _forward.Count > 0;
        }

        public async Task Forward()
        {
            Leave(_back);
            Enter(_forward.Pop(), false);
        }

        /// <summary>
        /// Disposes every page on both stacks but leaves the current page in place.
        /// </summary>
        public virtual async Task Clear()
        {
            Clear(_back);
            Clear(_forward);
        }

        private void Leave(Stack<IPage> pages)
        {
            if (CurrentPage == null)
                return;
            CurrentPage.IsActive = false;
            // A kept page goes onto the given stack; any other page is disposed, which stops its
            // view model, so it cannot be returned to.
            if (CurrentPage.IsShouldNotBeRemoved)
                pages.Push(CurrentPage);
            else
                CurrentPage.Dispose();
        }

        private void Enter(IPage page, bool start)
        {
            CurrentPage = page;
            // A page entered while the history is unfocused stays inactive until Focus sets it
            // active.
            page.IsActive = _isFocused;
            // a page whose view model was stopped with its view (a PDF's) is started again
            if (start || !page.ViewModel.IsLoaded)
            {
                page.Start();
                // told once more: the page has its view model now
                CurrentPage = CurrentPage;
            }
            page.Show();
        }

        private static void Clear(Stack<IPage> pages)
        {
            while (pages.Count > 0)
                pages.Pop().Dispose();
        }
    }
}
