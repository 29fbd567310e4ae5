/*
 * Handles link navigation and resource loading for a Crosswalk web view that belongs to an
 * HtmlView. ShouldOverrideUrlLoading sorts link loads into three cases: an OAuth redirect
 * completes sign-in, HTML, images and unknown network content stay in the web view, and everything
 * else goes to the app navigator. ShouldInterceptLoadRequest serves bundle URLs from a content
 * reader and turns failures into an HTML error page. The load callbacks drive the view's progress
 * bar and refresh its view model.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Threading.Tasks;
using Android.Webkit;
using Cirrious.CrossCore;
using Client.BundleServices.Portable.Helpers;
using Client.Core.Portable.Helpers;
using Client.Core.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Interfaces;
using Client.UI.Android.Views;
using Client.UI.Portable.Interfaces;
using Org.Xwalk.Core;

namespace Client.UI.Android.Classes
{
    public class HtmlResourceClient : XWalkResourceClient
    {
        private readonly IOAuth2Provider _oAuthProvider;
        private readonly INavigator _navigator;
        private readonly IContentReaderResolver _contentReaderResolver;
        private readonly HtmlView _htmlView;
       
        /// <summary>
        /// The three services are resolved from the Mvx container, so they must be registered
        /// before any instance is built.
        /// </summary>
        public HtmlResourceClient(XWalkView view, HtmlView htmlView)
            : base(view)
        {
            _oAuthProvider = Mvx.Resolve<IOAuth2Provider>();
            _navigator = Mvx.Resolve<INavigator>();
            _contentReaderResolver = Mvx.Resolve<IContentReaderResolver>();
            _htmlView = htmlView;
        }

        public override bool ShouldOverrideUrlLoading(XWalkView view, string url)
        {
            // The OAuth redirect is checked first. On success the code goes to the provider and
            // navigation to the collection runs on a worker thread. Returning true keeps the web
            // view from loading the redirect page.
            var authResult = _oAuthProvider.IsAuthSuccess(url);
            if (authResult.Success)
            {
                _oAuthProvider.Authorize(authResult.Code);
                Task.Run(() => _navigator.Navigate(UriHelper.CollectionUri));
                return true;
            }
            
            if (url == "about:blank")
                return false;
            url=UriHelper.EncodedUri(url);
            var mimeType = MimeTypeHelper.FromPath(url);
            // Returning false lets this web view load the page itself and refresh the feed. A URL
            // of any other kind falls through, has its host mapped back, and is opened by the
            // navigator on a worker thread, while true cancels the in-view load.
            if (MimeTypeHelper.IsHtml(mimeType) || MimeTypeHelper.IsImage(mimeType) ||
                UriHelper.IsNetUri(url) && MimeTypeHelper.IsUnknown(mimeType))
            {
                _htmlView.RefreshViewModel();
                UpdateFeed(url);
                return false;
            }
            url = ReplacementHostInUrl(url);
            Task.Run(()=>_navigator.Navigate(url));
             return true;
           
        }

        private async void UpdateFeed(string url)
        {
            if (!_htmlView.ViewModel.IsFeedAllowed)
                return;
            _htmlView.ViewModel.Feed.IsLoaded = false;
            await _htmlView.ViewModel.LoadFeed(FeedUrl(url));
        }
        private string FeedUrl(string url)
        {
            var uri = new Uri(ReplacementHostInUrl(url));
            return uri.GetLeftPart(UriPartial.Path) + uri.Fragment;
        }


 
        public override WebResourceResponse ShouldInterceptLoadRequest(XWalkView view, string url)
        {
            try
            {
                // Inline data:image and data:text URLs are left as they are. All other URLs are
                // encoded and have a local-host prefix mapped back before the bundle check.
                if(!url.StartsWith("data:image") && !url.StartsWith("data:text"))
                    url = ReplacementHostInUrl(UriHelper.EncodedUri(url)); 
                if (BundleUriHelper.IsBundleUri(url))
                {
                    var mimeType = MimeTypeHelper.FromPath(url);
                    var reader = _contentReaderResolver.Resolve(url, mimeType);
                    
                  
                    var stream = reader.ReadContent(url).Result;
                    if (stream.CanSeek)
                    {
                        // A seekable stream is cut or extended to the size the reader reports.
                        // When that size is zero or negative, the stream's own length is used,
                        // which leaves the stream unchanged.
                        var size = reader.ReadContentSize(url).Result;
                        if (size <= 0)
                            size = (int)stream.Length;

                        stream.SetLength(size);
                    }

                    return new WebResourceResponse(mimeType, "utf-8", stream);
                }

                return base.ShouldInterceptLoadRequest(view, url);
            }
            catch (Exception ex)
            {
                // Any failure, including one inside the reader, produces a text/html page showing
                // the HTML-encoded URL and exception message in place of the resource.
                Trace.TraceError(ex.Message);
                return CreateErrorWebResponse(url, ex.Message);
            }
        }
      
        public override void OnProgressChanged(XWalkView view, int progress)
        {
            base.OnProgressChanged(view, progress);
         

            if (_htmlView != null && _htmlView.ProgressBar != null)
            {
                
                _htmlView.ProgressBar.Progress = progress;
                if (progress == 100)
                {
                    _htmlView.ProgressBar.Visibility = global::Android.Views.ViewStates.Invisible;
                }
            }
        }

        public override void OnLoadStarted(XWalkView view, string url)
        {
            if (_htmlView != null && _htmlView.ProgressBar != null)
                _htmlView.ProgressBar.Visibility = global::Android.Views.ViewStates.Visible;

            base.OnLoadStarted(view, url);
            // Plain-text data loads still show the progress bar but skip the history and
            // view-model updates.
            if (url.StartsWith("data:text/plain"))
                return;

            if (_htmlView != null)
            {
                _htmlView.ViewModel.History.CurrentPage.IsShouldNotBeRemoved = true;
                _htmlView.RefreshViewModel();
            }


        }



        public override void OnLoadFinished(XWalkView view, string url)
        {
            if (_htmlView != null && _htmlView.ProgressBar != null)
                _htmlView.ProgressBar.Visibility = global::Android.Views.ViewStates.Invisible;
            base.OnLoadFinished(view, url);

            if (url.StartsWith("data:text/plain"))
                return; 
            if (_htmlView != null)
            {
                _htmlView.RefreshViewModel();
            }
        }

        private string ReplacementHostInUrl(string url)
        {
           
            if (!url.StartsWith(AndroidUriHelper.LocalHostUriWithPort))
            {
                return url;
            }

            string parentBundleUri = _htmlView.ViewModel.Uri;
            if (parentBundleUri.StartsWith("pelteno"))
                return url.Replace(AndroidUriHelper.LocalHostUriWithPort, "pelteno://");
            if (parentBundleUri.StartsWith("azbundle"))
                return url.Replace(AndroidUriHelper.LocalHostUriWithPort, "azbundle:///");

            return url;
        }

        public WebResourceResponse CreateErrorWebResponse(string url, string message)
        {
            var userMessage = String.Format("Ошибка при открытии: {0}. {1}", WebUtility.HtmlEncode(url), WebUtility.HtmlEncode(message));

            var bytes = EncodingHelper.DefaultEncoding.GetBytes(userMessage);
            var stream = StreamConverter.ToStream(bytes);
            return new WebResourceResponse("text/html", "utf-8", stream);
        }
    }
}
