/*
 * Maps the URIs of the app's own pages to their view model types by exact lookup. Resolve returns
 * null for any other URI, which ViewModelTypeResolver takes as content to check and open.
 */
using System;
using System.Collections.Generic;
using Client.Core.Portable.Helpers;
using Client.UI.Portable.Interfaces;
using Client.UI.Portable.ViewModels;

namespace Client.UI.Portable.Classes
{
    /// <summary>
    /// The view models of the app's own pages; null for any other URI
    /// </summary>
    public class AppViewModelTypeResolver : IAppViewModelTypeResolver
    {
        public const string BlankUri = "about:blank";

        /// <summary>
        /// Keys use the default case-sensitive ordinal comparer, so a URI that differs only in case
        /// or a trailing slash is not found.
        /// </summary>
        private static readonly Dictionary<string, Type> ViewModelTypes = new Dictionary<string, Type>
        {
            { UriHelper.LoginUri, typeof (LoginViewModel) },
            { UriHelper.CollectionUri, typeof (CollectionViewModel) },
            { UriHelper.FeedUri, typeof (FeedViewModel) },
            { UriHelper.MarketUri, typeof (BlankViewModel) },
            { BlankUri, typeof (BlankViewModel) }
        };

        public Type Resolve(string uri)
        {
            Type viewModelType;
            return ViewModelTypes.TryGetValue(uri, out viewModelType) ? viewModelType : null;
        }
    }
}
