using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using Client.Core.Portable.Interfaces;
using Client.DataProviders.Portable.Interfaces;
using Client.Tests.Support;
using Client.UI.Portable.Classes;
using Client.UI.Portable.Interfaces;
using Client.UI.Portable.ViewModels;

namespace Client.Tests.ViewModels
{
    /// <summary>
    /// The app's services (AppServices) against the server stand-in, with what needs the screen played by the recorders
    /// below (the view dispatcher, dialogs, the web browser) and pages without their fragments, as no activity runs here;
    /// the social part of the server is FakeSocialProvider, which can go offline.
    /// </summary>
    public sealed class AppHost : IDisposable
    {
        /// <summary>
        /// Public so tests can queue dialog answers and read what the app showed.
        /// </summary>
        public readonly Interaction Interaction = new Interaction();
        public readonly List<Type> ShownViewModels = new List<Type>();
        public readonly List<string> WebPages = new List<string>();
        public readonly FakeSocialProvider Social = new FakeSocialProvider();
        private readonly AppServices _app;

        internal AppHost(ServerFixture server, bool loggedIn = false)
        {
            _app = new AppServices(server);
            // Runs main-thread actions inline and records each requested view model type instead
            // of showing a view.
            Mvx.RegisterSingleton<IMvxViewDispatcher>(new Dispatcher(ShownViewModels));
            Mvx.RegisterSingleton<IUserInteractionService>(Interaction);
            Mvx.RegisterSingleton<IWebBrowser>(new WebBrowser(WebPages));
            // Lazy registration builds PageFactory only when it is first resolved, after the other
            // registrations are in place.
            Mvx.LazyConstructAndRegisterSingleton<IPageFactory, PageFactory>();
            Mvx.RegisterSingleton<ISocialProvider>(Social);
            if (loggedIn)
                SignIn();
        }

        public IAppState State => Mvx.Resolve<IAppState>();

        /// <summary>
        /// Made on first use. Dispose checks the field to know whether any tabs can exist.
        /// </summary>
        public MainViewModel Main => _main ?? (_main = new MainViewModel());
        private MainViewModel _main;

        /// <summary>Signs anna in, as the sign-in page does.</summary>
        public void SignIn()
        {
            _app.SignedIn();
        }

        public PageViewModel Open(string uri)
        {
            Main.Navigation.NewTab(uri);
            // Returns Main.Page as it stands after NewTab has run.
            return Main.Page;
        }

        /// <summary>Waits until the page is no longer loading its content from the server.</summary>
        public T Loaded<T>(T page) where T : PageViewModel
        {
            // Polls every 20 ms for up to 20 seconds; a page still loading after that throws
            // TimeoutException naming its Uri.
            var deadline = DateTime.UtcNow.AddSeconds(20);
            while (page.IsLoading)
            {
                if (DateTime.UtcNow > deadline)
                    throw new TimeoutException("not loaded: " + page.Uri);
                Thread.Sleep(20);
            }
            return page;
        }

        public string WriteFile(string name, string text)
        {
            var path = Path.Combine(_app.PersonalFolder, name);
            File.WriteAllText(path, text);
            return "file://" + path;
        }

        public void Dispose()
        {
            if (_main != null)
                foreach (var tab in _main.Navigation.Tabs.ToList())
                {
                    // A tab still loading is waited for before it is closed.
                    if (tab.Page.ViewModel != null)
                        Loaded(tab.Page.ViewModel);
                    tab.Close();
                }
            // The container and home folder go last, once no tab uses them.
            _app.Dispose();
        }

        private class Dispatcher : IMvxViewDispatcher
        {
            private readonly List<Type> _shown;
            public Dispatcher(List<Type> shown) { _shown = shown; }
            /// <summary>
            /// Runs the action at once on the caller's thread and reports it as handled.
            /// </summary>
            public bool RequestMainThreadAction(Action action) { action(); return true; }
            public bool ShowViewModel(MvxViewModelRequest request) { _shown.Add(request.ViewModelType); return true; }
        }

        private class WebBrowser : IWebBrowser
        {
            private readonly List<string> _pages;
            public WebBrowser(List<string> pages) { _pages = pages; }
            public void ShowWebPage(string url) { _pages.Add(url); }
        }
    }

    /// <summary>
    /// Records the messages; answers each dialog with the next of Answers (true: yes), or leaves it open.
    /// </summary>
    public class Interaction : IUserInteractionService
    {
        public readonly List<string> Errors = new List<string>();
        public readonly List<string> Dialogs = new List<string>();
        public readonly Queue<bool> Answers = new Queue<bool>();

        public void ShowMessage(string title, string text) { }
        public void ShowInfoMessage(string text) { }
        public void ShowErrorMessage(string text) { Errors.Add(text); }

        public void ShowDialog(string title, string text, Func<Task> yesTask, Func<Task> noTask, string yesText = null, string noText = null)
        {
            Dialogs.Add(text);
            // With no queued answer the dialog stays open. Otherwise true runs yesTask and false
            // runs noTask, skipping whichever is null; the returned Task is not awaited.
            if (Answers.Count > 0)
                (Answers.Dequeue() ? yesTask : noTask)?.Invoke();
        }

        public void ShowDialog(string title, string text, Func<Task> yesTask, string yesText = null, string noText = null)
        {
            // The one-button form passes no no-action, so a false answer does nothing.
            ShowDialog(title, text, yesTask, null, yesText, noText);
        }
    }
}
