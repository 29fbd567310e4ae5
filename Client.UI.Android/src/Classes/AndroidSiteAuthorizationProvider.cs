/*
 * After the base site authorization finishes, copies the cookie from GetSiteCookie into the
 * Android WebView cookie store for AuthUrl, so that web views send it.
 */
using Android.Net;
using Android.Webkit;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.Droid;
using Client.Core.Portable.Interfaces;
using Client.DataProviders.Portable.Classes;
using System;
using System.Threading.Tasks;

namespace Client.UI.Android.Classes
{
    public class AndroidSiteAuthorizationProvider : SiteAuthorizationProvider
    {
        public AndroidSiteAuthorizationProvider(
            IUserCredentialsProvider userCredentialsProvider,
            IAppState appState,
            IAppSettings appSettings)
            : base(userCredentialsProvider, appState, appSettings)
        {
        }

        public async override Task AuthorizeOnSite()
        {
            await base.AuthorizeOnSite();

            var cookie = GetSiteCookie();

            // If there is no site cookie, the WebView cookie store is left untouched.
            if (cookie != null)
            {
                var context = Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext;

                CookieSyncManager.CreateInstance(context);
                var cookieManager = CookieManager.Instance;
                cookieManager.SetAcceptCookie(true);
                // All existing WebView cookies are cleared first, so this cookie is the only one
                // left.
                cookieManager.RemoveAllCookie();

                // Builds a Set-Cookie style string such as "n=v;domain=d;path=p;". An expires
                // value in UTC RFC 1123 form is added unless Expires is DateTime.MinValue, in
                // which case it stays a session cookie.
                var cookieString = cookie.Name + "=" + cookie.Value + ";"
                    + "domain=" + cookie.Domain + ";"
                    + "path=" + cookie.Path + ";"
                    + (cookie.Expires == DateTime.MinValue ? "" : "expires=" + cookie.Expires.ToUniversalTime().ToString("R") + ";");

                cookieManager.SetCookie(AuthUrl, cookieString);
                // Starts syncing the cookie store so the new cookie is persisted.
                CookieSyncManager.Instance.StartSync();
            }
        }
    }
}
