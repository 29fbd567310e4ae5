/*
 * One entry in a tab's history. It is first defined by URI, either as an app page or as content
 * with a MIME type, and that choice picks the view model type. Start then builds that view model
 * through the IoC container, hands it the history and tab, finds its view type and starts loading.
 * History attaches the page before Start, since Start passes those references on. Dispose stops
 * the view model.
 */
using System;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Views;
using Client.Standalone.DataProviders.Portable.Interfaces;
using Client.UI.Portable.Interfaces;
using Client.UI.Portable.ViewModels;
using Portable.Localization;

namespace Client.UI.Portable.Classes
{
    /// <summary>
    /// A page of a tab's history: its URI, the view model that shows it and that view model's view
    /// </summary>
    public class Page : IPage, IAttachToHistory, IAttachToTab
    {
        private readonly IViewModelTypeResolver _viewModelTypeResolver;
        private readonly IContentViewModelTypeResolver _contentViewModelTypeResolver;
        private readonly IMvxViewsContainer _viewsContainer;
        private readonly IOAuth2Provider _oAuth2Provider;
        private IHistory _history;
        private ITab _tab;

        public Page(IViewModelTypeResolver viewModelTypeResolver,
            IContentViewModelTypeResolver contentViewModelTypeResolver,
            IMvxViewsContainer viewsContainer,
            IOAuth2Provider oAuth2Provider)
        {
            _viewModelTypeResolver = viewModelTypeResolver;
            _contentViewModelTypeResolver = contentViewModelTypeResolver;
            _viewsContainer = viewsContainer;
            _oAuth2Provider = oAuth2Provider;
        }

        public PageViewModel ViewModel { get; set; }
        public string Uri { get; private set; }
        public string MimeType { get; private set; }
        public bool IsShouldNotBeRemoved { get; set; }
        public bool IsActive { get; set; }
        public Type ViewModelType { get; private set; }
        public Type ViewType { get; private set; }

        /// <summary>
        /// With ViewModelTypeResolver, a URI that is not an app page and fails the URI check throws
        /// InvalidUriException here, before any view model exists.
        /// </summary>
        public void DefineAsDefault(string uri)
        {
            Uri = uri;
            ViewModelType = _viewModelTypeResolver.Resolve(uri);
        }

        /// <summary>
        /// With ContentViewModelTypeResolver, an unsupported MIME type throws here.
        /// </summary>
        public void DefineAsContent(string uri, string mimeType)
        {
            Uri = uri;
            MimeType = mimeType;
            ViewModelType = _contentViewModelTypeResolver.Resolve(mimeType);
        }

        public void Start()
        {
            ViewModel = (PageViewModel) Mvx.IocConstruct(ViewModelType);
            ((IAttachToHistory) ViewModel).Attach(_history);
            ((IAttachToTab) ViewModel).Attach(_tab);
            ViewModel.Uri = Uri;
            ViewType = _viewsContainer.GetViewType(ViewModelType);
            // Load is not awaited, so Start returns while the view model is still loading.
            Load();
        }

        /// <summary>
        /// Load is async void, so its errors never reach Start; any exception from loading goes to
        /// the view model's HandleError with the navigation message.
        /// </summary>
        private async void Load()
        {
            try
            {
                await ViewModel.Load();
            }
            catch (Exception ex)
            {
                ViewModel.HandleError(ex, ErrorMessages.AtNavigating);
            }
        }

        public virtual void Show()
        {
        }

        public virtual void Dispose()
        {
            // A page that was never started has no view model, so disposing it does nothing.
            if (ViewModel != null)
                ViewModel.Stop();
        }

        void IAttachToHistory.Attach(IHistory history)
        {
            _history = history;
        }

        void IAttachToTab.Attach(ITab tab)
        {
            _tab = tab;
        }
    }
}
