/*
 * Starts the app: an inactive process shows the main view model, while an active one offers an
 * update suggestion and opens a new tab on the collection or login page, depending on whether the
 * user is logged in. The dialog handlers set update flags on the app state and persist them
 * through the app environment, so the guard skips the dialog once those flags are set.
 */
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Client.Core.Portable.Helpers;
using Client.Core.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Interfaces;
using Client.UI.Portable.Enums;
using Client.UI.Portable.Interfaces;
using Client.UI.Portable.ViewModels;
using Portable.Localization;

namespace Client.UI.Portable.AppStart
{
    public class AuthorizedAppStart : MvxNavigatingObject, IMvxAppStart
    {
        private readonly IAppState _appState;
        private readonly IAppProcess _appProcess;
        private readonly IOAuth2Provider _oAuthProvider;

        public AuthorizedAppStart(IAppState appState, IAppProcess appProcess, IOAuth2Provider oAuthProvider)
        {
            _appState = appState;
            _appProcess = appProcess;
            _oAuthProvider = oAuthProvider;
        }

        public void Start(object hint = null)
        {
            // An inactive process goes straight to the main view model and returns, skipping both
            // the update suggestion and tab navigation.
            if (!_appProcess.IsActive)
            {
                ShowViewModel<MainViewModel>();
                return;
            }

            // ShowUpdateSuggestion is async void and is not awaited, so the navigation below runs
            // while the dialog may still be open.
            ShowUpdateSuggestion();

            var navigator = Mvx.Resolve<INavigator>();
            var uri = _appState.IsUserLoggedIn ? UriHelper.CollectionUri : UriHelper.LoginUri;
            navigator.Navigate(uri, Target.NewTab);
        }

        public async void ShowUpdateSuggestion()
        {
            var userInteractionService = Mvx.Resolve<IUserInteractionService>();
            var appState = Mvx.Resolve<IAppState>();
            // The dialog appears only while neither flag is set. Each handler sets
            // IsUpdateSuggestionShown and saves state before anything else.
            if (!appState.DontShowUpdateSuggestion && !appState.IsUpdateSuggestionShown)
            {
                userInteractionService.ShowDialog(AppStrings.Warning, AppStrings.UpdateSuggesionText, 
                async () =>
                {
                    appState.IsUpdateSuggestionShown = true;
                    Mvx.Resolve<IAppEnvironment>().SaveState(appState);
                    Mvx.Resolve<IWebBrowser>().ShowWebPage(AppStrings.PeltenoProUrl);
                },
                async () =>
                {
                    appState.IsUpdateSuggestionShown = true;
                    Mvx.Resolve<IAppEnvironment>().SaveState(appState);

                    // Declining leads to a follow-up question. Its first handler just returns a
                    // completed task, and the second sets DontShowUpdateSuggestion and saves state
                    // again.
                    userInteractionService.ShowDialog("Вопрос", AppStrings.ShowSuggestionQuestion,
                        () => Task.FromResult(true),
                        async () =>
                        {
                            appState.DontShowUpdateSuggestion = true;
                            Mvx.Resolve<IAppEnvironment>().SaveState(appState);
                        });
                }, AppStrings.UpdateSuggesionGo, AppStrings.UpdateSuggesionNo);
            }
        }
    }
}
