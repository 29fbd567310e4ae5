/*
 * A fragment that shows an HtmlViewModel's page in a Crosswalk XWalkView and serves local content
 * through an AndroidHttpServer. The Url setter rewrites the custom azbundle and pelteno schemes to
 * the local server address, and RefreshViewModel maps the browser's current URL back to the scheme
 * of the view model's Uri. The static Server property is shared by every instance, while _server
 * records the server this instance started, so one view does not stop a server that another view
 * started. The fragment also creates a FeedView bound to the view model's Feed, which is unlocked
 * in MainView on resume when the feed is allowed, locked on pause, and toggled from the options
 * menu.
 */
using System;
using System.Diagnostics;
using Android.App;
using Android.Media;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Client.UI.Android.Classes;
using Client.UI.Android.Customization;
using Client.UI.Portable.ViewModels;
using Org.Xwalk.Core;
using View = Android.Views.View;
using Cirrious.MvvmCross.Binding.BindingContext;

namespace Client.UI.Android.Views
{
    public class HtmlView : PageView<HtmlViewModel>
    {
        #region private members

        private string _url;
        private FrameLayout _videoView;
        private RelativeLayout _contentView;
        private FeedView _feedView;
        private XWalkView _xWalkView;
        private AndroidHttpServer _server;
        #endregion

        #region public properties
        
        public string Url
        {
            get { return _url; }
            set
            {
                _url = value;
                // A null or empty value is stored but loads nothing.
                if (!string.IsNullOrEmpty(_url))
                {
                    string url = null;
                    if (_url.StartsWith("azbundle"))
                    {
                        url = _url.Replace("azbundle:///", AndroidUriHelper.LocalHostUriWithPort);
                    }
                    else if (_url.StartsWith("pelteno"))
                    {
                        url = _url.Replace("pelteno://", AndroidUriHelper.LocalHostUriWithPort);
                    }
                    else 
                    {
                        url = _url;
                    }

                    // Before OnCreateView creates the browser, the value is stored but not loaded.
                    if (_xWalkView != null)
                    {
                        _xWalkView.Load(url, null); 
                    }
                }
            }
        }

        public bool IsLoading { get; set; }

        public ProgressBar ProgressBar { get; set; }

        /// <summary>
        /// Static, so it holds at most one server for all HtmlView instances at a time.
        /// </summary>
        public static AndroidHttpServer Server { get; set; }


        #endregion

        #region private methods

        private void InitializeServer()
        {
            // Stops whatever server is current, including one started by another HtmlView.
            if (Server != null)
            {
                Server.Stop();
            }
            try
            {
                // Both are assigned so that StopServer can check whether this instance still owns
                // the shared server; a failure in construction or Start is only traced.
                Server = _server = new AndroidHttpServer();
                Server.Start();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
        }

        private void StopServer()
        {
            // Another instance has replaced the shared server since this one started it, so that
            // server is left running.
            if (Server != _server)
            {
                return;
            }
            if (Server != null)
            {
                Server.Stop();
            }
            Server = null;
        }
        
        #endregion

        #region lifecycle

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState, Resource.Layout.HtmlView);
            ProgressBar = view.FindViewById<ProgressBar>(Resource.Id.HtmlViewProgressBar);
            _contentView = view.FindViewById<RelativeLayout>(Resource.Id.HtmlViewContentRelativeLayout);
            _xWalkView = new XWalkView(Activity.ApplicationContext, Activity);
            _xWalkView.SetResourceClient(new HtmlResourceClient(_xWalkView, this));
            _xWalkView.SetUIClient(new HtmlUIClient(_xWalkView));
            _contentView.AddView(_xWalkView);
            // The local server is started before the bindings load the first Url.
            InitializeServer();

            _feedView = new FeedView();

            var set = this.CreateBindingSet<HtmlView, HtmlViewModel>();
            set.Bind(this).For(x => x.Url).To(x => x.Url).OneWay();
            set.Bind(this).For(x => x.IsLoading).To(x => x.IsLoading).OneWay();
            set.Bind(_feedView).For(x => x.ViewModel).To(x => x.Feed);
            set.Apply();
            return view;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.HtmlViewMenu, menu);            
            var item = menu.FindItem(Resource.Id.htmlViewFeed);
            if (!ViewModel.IsFeedAllowed)
            {
                item.SetVisible(false);
            }
            else
            {
                item.SetVisible(true);
            }
            base.OnCreateOptionsMenu(menu, inflater);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.htmlViewFeed:
                    ViewModel.Feed.IsVisible = !ViewModel.Feed.IsVisible;
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        public override void OnPause()
        {            
            // On pause the feed is locked, this view's server is stopped, and the browser's timers
            // are paused and the page hidden.
            MainView.LockFeedView(_feedView);
            StopServer();
            base.OnPause();            
            if (_xWalkView != null)
            {
                _xWalkView.PauseTimers();
                _xWalkView.OnHide();
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            if (ViewModel.IsFeedAllowed)
            {
                MainView.UnlockFeedView(_feedView);
            }
            if (_xWalkView != null)
            {
                _xWalkView.ResumeTimers();
                _xWalkView.OnShow();
            }
            // Restarts the server only when StopServer cleared it; if another view's server is
            // current, it is kept.
            if (Server == null)
            {
                InitializeServer();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            if (_xWalkView != null)
            {
                _xWalkView.OnDestroy();
            }
            StopServer();
        }

        public async void RefreshViewModel()
        {
            if (_xWalkView == null)
            {
                return;
            }
            var url = _xWalkView.Url;
            if (url != null)
            {
                if (url.StartsWith(AndroidUriHelper.LocalHostUriWithPort))
                {
                    var pageUri = ViewModel.Uri;
                    if (pageUri.StartsWith("pelteno"))
                    {
                        url = url.Replace(AndroidUriHelper.LocalHostUriWithPort, "pelteno://");
                    }
                    else if (pageUri.StartsWith("azbundle"))
                    {
                        url = url.Replace(AndroidUriHelper.LocalHostUriWithPort, "azbundle:///");
                    }
                }
                ViewModel.Uri = url;
            }
            // Falls back to the URL when the page has no title.
            ViewModel.Title = !string.IsNullOrEmpty(_xWalkView.Title) ? _xWalkView.Title : _xWalkView.Url;
            ViewModel.IsLoading = IsLoading;
        }

        public override bool ShouldGoBack()
        {
            // Copies the browser state into the view model before navigating back; navigation is
            // never blocked.
            RefreshViewModel();
            return true;
        }

        private void StopPlayingMedia()
        {
            try
            {
                var audio = (AudioManager)Activity.GetSystemService(global::Android.Content.Context.AudioService);
                // Asks for transient audio focus on the music stream, which makes other audio
                // players pause; any error is traced.
                audio.RequestAudioFocus(
                    new AudioFocusChangeListener(),
                    global::Android.Media.Stream.Music,
                    global::Android.Media.AudioFocus.GainTransient
                );
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
            }
        }

        #endregion
    }
}
