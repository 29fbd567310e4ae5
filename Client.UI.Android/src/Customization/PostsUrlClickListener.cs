/*
 * Intercepts clicks on a URL span and sends its address to the INavigator service, opening it in
 * the same target. The navigator is resolved in the constructor, so INavigator must already be
 * registered when a listener is created.
 */
using System;
using Android.Text.Style;
using Android.Views;
using Cirrious.CrossCore;
using Client.UI.Portable.Enums;
using Client.UI.Portable.Interfaces;

namespace Client.UI.Android.Customization
{
    public class PostsUrlClickListener : ClickableSpan
    {
        readonly INavigator _navigator;
        readonly URLSpan _urlSpan;

        public PostsUrlClickListener(URLSpan urlSpan)
        {
            _navigator = Mvx.Resolve<INavigator>();
            _urlSpan = urlSpan;
        }

        public override void OnClick(View widget)
        {
            var uri = _urlSpan.URL;
            Navigate(uri);
        }

        void Navigate(string url)
        {
            if (url.StartsWith("www."))
                url = "http://" + url;
            _navigator.Navigate(url, Target.Self);
        }
    }
}
