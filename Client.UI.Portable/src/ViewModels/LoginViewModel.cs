/*
 * Holds the sign-in form and runs the login. Setting UserName or Password re-checks LoginCommand,
 * which is enabled only when both fields are filled and no login is running. Login passes the
 * credentials and the remember flag to the login service. On success it navigates to the
 * collection address; on failure it clears the busy state and reports the error.
 */
using System;
using System.Threading.Tasks;
using Cirrious.MvvmCross.ViewModels;
using Client.Core.Portable.Helpers;
using Client.Core.Portable.Interfaces;
using Portable.Localization;

namespace Client.UI.Portable.ViewModels
{
    /// <summary>
    /// Sign-in with a user name and password; on success the tab goes on to the collection
    /// </summary>
    public class LoginViewModel : PageViewModel
    {
        private readonly ILoginService _loginService;
        private string _userName;
        private string _password;
        private bool _rememberMe;

        public LoginViewModel(ILoginService loginService)
        {
            _loginService = loginService;
            // CanLogin is re-evaluated only when RaiseCanExecuteChanged is called, which the
            // UserName and Password setters do.
            LoginCommand = new MvxCommand(Login, CanLogin);
        }

        /// <summary>
        /// Load awaits nothing; it only sets the title and marks the page as loaded.
        /// </summary>
        public override async Task Load()
        {
            Title = AppStrings.LoginTitle;
            IsLoaded = true;
        }

        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                RaisePropertyChanged(() => UserName);
                LoginCommand.RaiseCanExecuteChanged();
            }
        }

        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                RaisePropertyChanged(() => Password);
                LoginCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Keeps the credentials so that the app signs in again by itself
        /// </summary>
        public bool RememberMe
        {
            get { return _rememberMe; }
            set
            {
                _rememberMe = value;
                RaisePropertyChanged(() => RememberMe);
            }
        }

        public MvxCommand LoginCommand { get; private set; }

        private bool CanLogin()
        {
            // Example: UserName "a" with an empty Password gives false, so the command stays
            // disabled.
            return !IsLoading && !string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(Password);
        }

        /// <summary>
        /// Declared async void because MvxCommand takes an Action. The try/catch stops an exception
        /// from escaping to the caller.
        /// </summary>
        private async void Login()
        {
            try
            {
                IsLoading = true;
                await _loginService.Login(UserName, Password, RememberMe);
                // IsLoading is cleared before Navigate, and the catch clears it separately, so
                // both success and failure leave the page idle.
                IsLoading = false;
                Navigate(UriHelper.CollectionUri);
            }
            catch (Exception ex)
            {
                IsLoading = false;
                HandleError(ex, ErrorMessages.AtAuthorization);
            }
        }
    }
}
