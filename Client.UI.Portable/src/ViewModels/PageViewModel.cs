/*
 * Base view model for a page shown in a tab with its own navigation history. The constructor wires
 * each MvvmCross command to a paired execute method and Can check, and the parameterless
 * constructor resolves the same services from the Mvx container. History and tab arrive later
 * through IAttachToHistory and IAttachToTab, and Back, Forward and their checks read History, so
 * it must be attached before they run. A bare uri is pushed onto the history, while a uri with a
 * Target goes to the navigator. Logout asks for confirmation, calls the login service and returns
 * to the login page.
 */
using System;
using System.Threading.Tasks;
using Cirrious.MvvmCross.ViewModels;
using Client.Core.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Interfaces;
using Client.UI.Portable.Enums;
using Client.UI.Portable.Interfaces;
using Client.Core.Portable.Helpers;
using Cirrious.CrossCore;
using Portable.Localization;

namespace Client.UI.Portable.ViewModels
{
    public class PageViewModel : BaseViewModel, IPageViewModel, IAttachToHistory, IAttachToTab
    {
        private readonly IAppState _appState;
        private readonly INavigator _navigator;
        /// <summary>
        /// Set only by IAttachToTab.Attach; until then Title changes stay local.
        /// </summary>
        private ITab _tab;
        private readonly ILoginService _loginService;
        private readonly IOAuth2Provider _oAuth2Provider;
        private string _title;
        private string _originalAddress;
        private string _uri;
        private string _loadingMessage = AppStrings.Loading;
        private bool _isLoading;
        private bool _isNavigating;
        private bool _isHasFeed;
        public IHistory History { get; private set; }

        #region Constructors

        public PageViewModel(IAppState appState, 
            INavigator navigator, 
            ILoginService loginService,
            IOAuth2Provider oAuth2Provider)
        {
            _appState = appState;
            _navigator = navigator;
            _loginService = loginService;
            _oAuth2Provider = oAuth2Provider;
            // NavigateCommand passes its command parameter as the uri, so it binds the
            // single-string overloads of Navigate and CanNavigate.
            NavigateCommand = new MvxCommand<string>(Navigate, CanNavigate);
            BackCommand = new MvxCommand(Back, CanBack);
            ForwardCommand = new MvxCommand(Forward, CanForward);
            LogoutRequestCommand = new MvxCommand(LogoutRequest, CanLogoutRequest);
            NavigateToLoginCommand = new MvxCommand(NavigateToLogin, CanNavigateToLogin);
            NavigateToCollectionCommand = new MvxCommand(NavigateToCollection, CanNavigateToCollection);
            NavigateToMarketCommand = new MvxCommand(NavigateToMarket, CanNavigateToMarket);
            NavigateToFeedCommand = new MvxCommand(NavigateToFeed, CanNavigateToFeed);
        }

        /// <summary>
        /// Services are resolved at construction, so they must be registered in the Mvx container
        /// before any page built this way, such as BlankViewModel, is created.
        /// </summary>
        public PageViewModel():
            this(Mvx.Resolve<IAppState>(),
                Mvx.Resolve<INavigator>(),
                Mvx.Resolve<ILoginService>(),
                Mvx.Resolve<IOAuth2Provider>()

                )
        { }

        #endregion

        #region Check for update

        /// <summary>
        /// Returns at once if the user opted out or the suggestion was already shown. The first
        /// callback marks it shown and opens the update page in the browser. The second also marks
        /// it shown and then asks a follow-up question.
        /// </summary>
        public async void ShowUpdateSuggestion()
        {
            var appState = Mvx.Resolve<IAppState>();
            if (appState.DontShowUpdateSuggestion || appState.IsUpdateSuggestionShown)
                return;

            UserInteractionService.ShowDialog(AppStrings.Warning, AppStrings.UpdateSuggesionText, async () =>
            {
                appState.IsUpdateSuggestionShown = true;
                Mvx.Resolve<IWebBrowser>().ShowWebPage(AppStrings.PeltenoProUrl);
            },
            async () =>
            {
                appState.IsUpdateSuggestionShown = true;
                // In this follow-up only the second callback acts: it records the opt-out and
                // saves the whole app state through IAppEnvironment; the first leaves things as
                // they are.
                UserInteractionService.ShowDialog("Вопрос", AppStrings.ShowSuggestionQuestion, async () =>
                {
                    //do nothing
                }, async () =>
                {
                    appState.DontShowUpdateSuggestion = true;
                    Mvx.Resolve<IAppEnvironment>().SaveState(appState);
                });
            },
            AppStrings.UpdateSuggesionGo, AppStrings.UpdateSuggesionNo);

        }

        #endregion

        #region IAttachToHistory

        /// <summary>
        /// Explicit interface implementation, so the history can only be attached through an
        /// IAttachToHistory reference.
        /// </summary>
        void IAttachToHistory.Attach(IHistory history)
        {
            History = history;
        }

        #endregion

        #region IAttachToTab

        void IAttachToTab.Attach(ITab tab)
        {
            _tab = tab;
        }

        #endregion

        #region INavigatingObject

        /// <summary>
        /// Base version only flags the page as loaded; subclasses override it to fill in their
        /// content.
        /// </summary>
        public virtual async Task Load()
        {
            IsLoaded = true;
        }

        public virtual void Stop()
        { }

        public virtual string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                // Copies the title to the hosting tab so its header follows the page; before a tab
                // is attached only the field changes.
                if (_tab != null)
                    _tab.Title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public virtual string Uri
        {
            get { return _uri; }
            set
            {
                _uri = value;
                RaisePropertyChanged(() => Uri);
                // Tells bound controls to re-query NavigateCommand once the address changes.
                NavigateCommand.RaiseCanExecuteChanged();
            }
        }

        public string LoadingMessage
        {
            get { return _loadingMessage; }
            set
            {
                _loadingMessage = value;
                RaisePropertyChanged(() => LoadingMessage);
            }
        }

        public virtual bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }

        /// <summary>
        /// Unlike the other flags, this one raises no property change.
        /// </summary>
        public bool IsLoaded { get; set; }

        public bool IsNavigating
        {
            get { return _isNavigating; }
            set
            {
                _isNavigating = value;
                RaisePropertyChanged(() => IsNavigating);
            }
        }

        #endregion

        #region Navigation

        /// <summary>
        /// The target is ignored; only an absolute, well-formed URI passes, so a relative path like
        /// feed/1 returns false.
        /// </summary>
        public virtual bool CanNavigate(string uri, Target target)
        {
            return System.Uri.IsWellFormedUriString(uri, UriKind.Absolute);
        }

        public virtual bool CanNavigate(string uri)
        {
            return CanNavigate(uri, Target.Self);
        }

        public virtual bool CanNavigate()
        {
            return CanNavigate(Uri);
        }

        /// <summary>
        /// With a target, the navigator decides where the page opens.
        /// </summary>
        public virtual void Navigate(string uri, Target target)
        {
            _navigator.Navigate(uri, target);
        }

        /// <summary>
        /// Without a target, the address is pushed onto this tab's history instead of going through
        /// the navigator.
        /// </summary>
        public virtual void Navigate(string uri)
        {
            History.Push(uri);
        }

        public virtual void Navigate()
        {
            Navigate(Uri);
        }

        public MvxCommand<string> NavigateCommand { get; set; }

        #endregion

        #region Back

        public virtual bool CanBack()
        {
            return History.CanBack();
        }

        public void Back()
        {

            // If we have nothing to navigate back to, close this tab
            if (!History.CanBack())
                _tab.Close();
            else
                History.Back();
        }

        public MvxCommand BackCommand { get; set; }

        #endregion

        #region Forward

        public virtual bool CanForward()
        {
            return History.CanForward();
        }

        public void Forward()
        {
            History.Forward();
        }

        public MvxCommand ForwardCommand { get; set; }

        #endregion

        #region Logout/Login

        /// <summary>
        /// IsLoading is raised for the duration of the call. On success it is cleared before the
        /// page navigates to the login address. On failure it is cleared, the error is passed to
        /// HandleError with the logging-out message, and no navigation happens.
        /// </summary>
        protected virtual async Task Logout()
        {
            try
            {
                IsLoading = true;
                await _loginService.Logout();
                IsLoading = false;
                Navigate(UriHelper.LoginUri, Target.Self);
            }
            catch (Exception ex)
            {
                IsLoading = false;
                HandleError(ex, ErrorMessages.AtLoggingOut);
            }
        }


        /// <summary>
        /// Needs a logged-in user and no logout already running; the flags are read on each query,
        /// so a bound command only updates when its can-execute is re-queried.
        /// </summary>
        public bool CanLogoutRequest()
        {
            return !IsLoading && _appState.IsUserLoggedIn;
        }

        public bool IsLogged()
        {
            return _appState.IsUserLoggedIn;
        }

        public virtual void LogoutRequest()
        {
            // Logout is passed as the dialog callback, so the logout runs only from the dialog.
            UserInteractionService.ShowDialog(AppStrings.LogoutConfirmationTitle, AppStrings.LogoutConfirmationText, Logout);
        }

        public MvxCommand LogoutRequestCommand { get; set; }

        public virtual bool CanNavigateToLogin()
        {
            return !_appState.IsUserLoggedIn;
        }

        public virtual void NavigateToLogin()
        {
            Navigate(UriHelper.LoginUri, Target.Self);
        }

        public MvxCommand NavigateToLoginCommand { get; set; }

        #endregion

        #region Commands

        /// <summary>
        /// The collection, market and feed commands are always enabled and push a fixed UriHelper
        /// address onto this tab's history.
        /// </summary>
        bool CanNavigateToCollection()
        {
            return true;
        }

        void NavigateToCollection()
        {
            Navigate(UriHelper.CollectionUri);
        }

        public MvxCommand NavigateToCollectionCommand { get; set; }

        bool CanNavigateToMarket()
        {
            return true;
        }

        void NavigateToMarket()
        {
            Navigate(UriHelper.MarketUri);
        }

        public MvxCommand NavigateToMarketCommand { get; set; }

        bool CanNavigateToFeed()
        {
            return true;
        }

        /// <summary>
        /// Only stored and announced here; CanNavigateToFeed does not read it.
        /// </summary>
        public bool IsHasFeed
        {
            get { return _isHasFeed; }
            set
            {
                _isHasFeed = value;
                RaisePropertyChanged(() => IsHasFeed);
            }
        }
        void NavigateToFeed()
        {
            Navigate(UriHelper.FeedUri);
        }

        public MvxCommand NavigateToFeedCommand { get; set; }

        #endregion

        /// <summary>
        /// Read from the app state on each call rather than cached.
        /// </summary>
        public string CurrentUserName()
        {
            return _appState.CurrentUserName;
        }
    }
}
