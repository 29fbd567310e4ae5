using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.CrossCore.IoC;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using Client.BundleServices.Portable.Classes;
using Client.BundleServices.Portable.Interfaces;
using Client.Core.Portable.Classes;
using Client.Core.Portable.Interfaces;
using Client.Core.Portable.Interfaces.Cache;
using Client.DataProviders.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Interfaces;
using Client.UI.Portable;
using Client.UI.Portable.Interfaces;
using Client.UI.Portable.Interfaces.Converters;
using Client.UI.Portable.ViewModels;
using Portable.Core.Models;

namespace Client.Tests.ViewModels
{
    /// <summary>
    /// The portable app as App registers it, in a fresh container, with its state in a temporary folder; the
    /// services that the Android app and the server give are played by the recorders and fakes below.
    /// </summary>
    public sealed class AppHost : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "vm-" + Guid.NewGuid().ToString("N"));
        public readonly Interaction Interaction = new Interaction();
        public readonly List<Type> ShownViewModels = new List<Type>();
        public readonly List<string> WebPages = new List<string>();
        public readonly FakeSocialProvider Social = new FakeSocialProvider();
        public readonly Dictionary<Subscription, ContentItem[]> Library = new Dictionary<Subscription, ContentItem[]>();
        public int CollectionLoads;

        public AppHost(bool loggedIn = false)
        {
            Directory.CreateDirectory(Folder);
            MvxSimpleIoCContainer.Initialize();
            new TestApp(this).Initialize();
            State.IsUserLoggedIn = loggedIn;
            State.CurrentUserName = loggedIn ? "reader" : null;
        }

        public IAppState State => Mvx.Resolve<IAppState>();

        public MainViewModel Main => _main ?? (_main = new MainViewModel());
        private MainViewModel _main;

        public PageViewModel Open(string uri)
        {
            Main.Navigation.NewTab(uri);
            return Main.Page;
        }

        public string WriteFile(string name, string text)
        {
            var path = Path.Combine(Folder, name);
            File.WriteAllText(path, text);
            return "file://" + path;
        }

        public void Dispose()
        {
            if (_main != null)
                foreach (var tab in _main.Navigation.Tabs.ToList())
                    tab.Close();
            Directory.Delete(Folder, true);
        }

        private class TestApp : Client.UI.Portable.App
        {
            private readonly AppHost _host;

            public TestApp(AppHost host)
            {
                _host = host;
            }

            protected override void RegisterAppEnvironment()
            {
                var environment = new TestEnvironment { AppDirectoryPath = _host.Folder };
                Mvx.RegisterSingleton<IAppEnvironment>(environment);
                Mvx.RegisterSingleton<IStandaloneAppEnvironment>(environment);
            }

            protected override void RegisterCommonServices()
            {
                base.RegisterCommonServices();
                var views = new MvxViewsContainer();
                foreach (var viewModel in new[] { typeof(LoginViewModel), typeof(CollectionViewModel), typeof(BlankViewModel), typeof(PdfViewModel),
                    typeof(ContentViewModel), typeof(HtmlViewModel), typeof(FeedViewModel) })
                    views.Add(viewModel, typeof(object));
                Mvx.RegisterSingleton<IMvxViewsContainer>(views);
                Mvx.RegisterSingleton<IMvxViewDispatcher>(new Dispatcher(_host.ShownViewModels));
                Mvx.RegisterSingleton<IFileManager>(new DiskFileManager());
                Mvx.RegisterSingleton<IUserInteractionService>(_host.Interaction);
                Mvx.RegisterSingleton<IWebBrowser>(new WebBrowser(_host.WebPages));
                Mvx.RegisterSingleton<IBundleManager>((IBundleManager)null);
                Mvx.RegisterSingleton<IStandaloneBundleManager>((IStandaloneBundleManager)null);
                Mvx.RegisterSingleton<ICacheContextFactory>((ICacheContextFactory)null);
            }

            protected override void RegisterBundleServices()
            {
                base.RegisterBundleServices();
                Mvx.LazyConstructAndRegisterSingleton<ILocalBundleSourceTypeResolver, LocalBundleSourceTypeResolver>();
            }

            protected override void RegisterDataProviders()
            {
                Mvx.RegisterSingleton<ISocialProvider>(_host.Social);
                Mvx.RegisterSingleton<IOAuth2Provider>((IOAuth2Provider)null);
                Mvx.RegisterSingleton<ILoginService>((ILoginService)null);
                Mvx.RegisterSingleton<ICollectionProvider>(new CollectionProvider(_host));
            }
        }

        private class TestEnvironment : AppEnvironment, IStandaloneAppEnvironment
        {
            public TestEnvironment() : base(new DiskFileManager()) { }
            public string ObjectCachePath => "cache.db";
            public string BundlesDirectoryPath => "bundles";
            public string FileCacheDirectoryPath => "cache";
            public void Clear() { }
        }

        private class DiskFileManager : IFileManager
        {
            public void CreateDirectoryIfNotExists(string directoryPath) { Directory.CreateDirectory(directoryPath); }
            public void Write(string filePath, Stream stream) { using (var file = File.Create(filePath)) stream.CopyTo(file); }
            public void WriteAllText(string filePath, string text) { File.WriteAllText(filePath, text); }
            public Stream Read(string filePath) { return File.OpenRead(filePath); }
            public string ReadAllText(string filePath) { return File.ReadAllText(filePath); }
            public void Delete(string filePath) { File.Delete(filePath); }
            public bool Exists(string filePath) { return File.Exists(filePath); }
        }

        private class CollectionProvider : ICollectionProvider
        {
            private readonly AppHost _host;
            public CollectionProvider(AppHost host) { _host = host; }

            public async Task<List<CollectionGroupViewModel>> Get()
            {
                _host.CollectionLoads++;
                var converter = Mvx.Resolve<ICollectionGroupConverter>();
                return _host.Library.Select(group => converter.ToViewModel(group.Key, group.Value)).ToList();
            }
        }

        private class Dispatcher : IMvxViewDispatcher
        {
            private readonly List<Type> _shown;
            public Dispatcher(List<Type> shown) { _shown = shown; }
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
            if (Answers.Count > 0)
                (Answers.Dequeue() ? yesTask : noTask)?.Invoke();
        }

        public void ShowDialog(string title, string text, Func<Task> yesTask, string yesText = null, string noText = null)
        {
            ShowDialog(title, text, yesTask, null, yesText, noText);
        }
    }
}
