using System;
using Client.UI.Portable.Interfaces;
using Client.UI.Portable.ViewModels;

namespace Client.UI.Portable.Classes
{
    /// <summary>
    /// An app page's view model, or ContentViewModel, which finds out the content's type and hands on to its page
    /// </summary>
    public class ViewModelTypeResolver : IViewModelTypeResolver
    {
        private readonly IAppViewModelTypeResolver _appViewModelTypeResolver;
        private readonly IUriChecker _uriChecker;

        public ViewModelTypeResolver(IAppViewModelTypeResolver appViewModelTypeResolver, IUriChecker uriChecker)
        {
            _appViewModelTypeResolver = appViewModelTypeResolver;
            _uriChecker = uriChecker;
        }

        public Type Resolve(string uri)
        {
            var viewModelType = _appViewModelTypeResolver.Resolve(uri);
            if (viewModelType != null)
                return viewModelType;

            _uriChecker.Check(uri);
            return typeof (ContentViewModel);
        }
    }
}
