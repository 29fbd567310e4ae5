/*
 * Each test builds a bundle with Book that its using block disposes, starts the app through AppRun
 * on the shared server fixture, signed in or signed out, and then checks the screen dumps that
 * Send and WaitFor return. Bundle pages load from the app's HTTP server on localhost:8080 under
 * the bundle's path, and Fetch reads that server directly.
 */
using System.Collections.Generic;
using System.Net.Http;
using Android.App;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using Client.Core.Portable.Interfaces;
using Client.Tests.App;
using Client.Tests.Bundles;
using Client.Tests.Support;
using Newtonsoft.Json.Linq;
using Xunit;
using Resource = Client.UI.Android.Resource;

namespace Client.Tests.Html
{
    /// <summary>
    /// HtmlView on the Device: a local zip bundle's HTML pages in the web view, its links, the feed beside
    /// them, the local HTTP server and the OAuth sign-in's redirect.
    /// </summary>
    public class HtmlViewTests : IClassFixture<ServerFixture>
    {
        /// <summary>
        /// The view whose links the link command follows. The number after it picks the anchor,
        /// with 0 for the first.
        /// </summary>
        private const string WebPage = "HtmlViewContentRelativeLayout";
        /// <summary>
        /// This text is served as data/second.html and is also the expected body of every fetch.
        /// Its 90 characters set the range bounds used below.
        /// </summary>
        private const string SecondPage = "<html><head><title>Second page</title></head><body><a href=\"doc.pdf\">PDF</a></body></html>";
        private readonly ServerFixture _server;

        public HtmlViewTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void APageOfALocalBundleGivesItsUrlTitleAndProgressAndTheLocalServerAnswersItsFilesWholeAndByRange()
        {
            using (var book = Book(""))
            using (var app = new AppRun(_server))
            {
                app.Start(book.BundlePath);
                // The web view's title holds the page title and, in brackets, the local server's
                // URL for the file.
                var screen = app.WaitFor("XWalkView \"First page (http://localhost:8080" + book.BundlePath + "/index.html)");
                Assert.Contains("ActionBarEditText \"azbundle://" + book.BundlePath + "/index.html\"", screen);
                Assert.Contains("TextView \"First page\"", app.Send("home"));
                ProgressBar bar = null;
                // The progress bar is a view, so it is looked up and read on the main thread. Once
                // the load ends, it stands at 100 and is hidden.
                ActivityThread.RunOnMainSync(() => bar = ActivityThread.TopActivity.FindViewById<ProgressBar>(Resource.Id.HtmlViewProgressBar));
                Assert.Equal(100, bar.Progress);
                Assert.Equal(ViewStates.Invisible, bar.Visibility);

                var file = "http://localhost:8080" + book.BundlePath + "/second.html";
                Assert.Equal("200  " + SecondPage, Fetch(file, null));
                var length = SecondPage.Length;
                // Bytes 6-11 of the page are exactly "<head>", because "<html>" fills bytes 0-5.
                Assert.Equal("206 bytes 6-11/" + length + " <head>", Fetch(file, "bytes=6-11"));
                // An end past the file is cut to the last byte, so 60-1000 becomes 60-89 of 90.
                Assert.Equal("206 bytes 60-" + (length - 1) + "/" + length + " " + SecondPage.Substring(60), Fetch(file, "bytes=60-1000"));
                // A start at the length itself is past the last byte, which gives 416 with no
                // range and no body.
                Assert.Equal("416  ", Fetch(file, "bytes=" + length + "-"));

                // signed out, a link stays in the web view with no feed to refresh and no error
                app.Send("link " + WebPage + " 0");
                Assert.DoesNotContain("dialog:", app.WaitFor("XWalkView \"Second page"));
            }
        }

        [Fact]
        public void LinksToAPageStayInTheWebViewAndRefreshTheFeedAndToAPdfOpenTheReaderAndTheFeedDrawerOpensAndClosesFromTheMenu()
        {
            using (var book = Book(""))
            using (var app = new AppRun(_server))
            {
                // The binding for second.html and a post on it are put into the store before the
                // app starts, so the post belongs only to the second page's feed.
                _server.Server.Store.List("ContentBindings").Add(new JObject
                {
                    ["Id"] = "cb-html", ["Owner"] = "u1", ["Uri"] = "azbundle://" + book.BundlePath + "/second.html", ["Type"] = "default", ["Data"] = "",
                });
                _server.Server.Store.List("Posts").Add(new JObject
                {
                    ["Id"] = "p-html", ["Author"] = "u1", ["Data"] = "About the second page", ["Date"] = 1717200000, ["LastUpdate"] = 1717200000,
                    ["ContentBindingId"] = "cb-html", ["Comments"] = new JArray(), ["Shares"] = new JArray(),
                });
                app.StartSignedIn();
                app.Send("open " + book.BundlePath);
                app.WaitFor("XWalkView \"First page (");
                // The same menu item opens the feed drawer and then closes it. On the first page
                // the drawer does not hold the second page's post.
                var screen = app.Send("menu htmlViewFeed");
                Assert.Contains("FeedViewListView", screen);
                Assert.DoesNotContain("About the second page", screen);
                Assert.DoesNotContain("FeedViewListView", app.Send("menu htmlViewFeed"));

                app.Send("link " + WebPage + " 0");
                screen = app.WaitFor("XWalkView \"Second page (http://localhost:8080" + book.BundlePath + "/second.html)");
                Assert.Contains("ActionBarEditText \"azbundle://" + book.BundlePath + "/second.html\"", screen);
                app.Send("menu htmlViewFeed");
                app.WaitFor("About the second page");

                // The second page's only link points at doc.pdf, which leaves the web view for the
                // PDF reader. Back returns to the web view.
                app.Send("link " + WebPage + " 0");
                screen = app.WaitFor("PeltenoPDFPageView \"page 1");
                Assert.Contains("ActionBarEditText \"azbundle://" + book.BundlePath + "/doc.pdf\"", screen);
                app.Send("back");
                app.WaitFor("XWalkView \"");
            }
        }

        [Fact]
        public void TheSignInRedirectTradesItsCodeForANewTokenAndOpensTheCollection()
        {
            // The sign-in code is obtained before the app starts and is written into the first
            // page as its second link.
            using (var book = Book("<a href=\"" + SignInRedirect() + "\">signed in</a>"))
            using (var app = new AppRun(_server))
            {
                app.StartSignedIn();
                var token = Mvx.Resolve<IAppState>().AccessToken;
                app.Send("open " + book.BundlePath);
                app.WaitFor("XWalkView \"First page (");
                app.Send("link " + WebPage + " 1");
                Assert.Contains("ActionBarEditText \"pelteno://collection\"", app.WaitFor("City library"));
                var state = Mvx.Resolve<IAppEnvironment>().GetState();
                // The code was traded for a token different from the one the app held, and the
                // store maps that token to the user whose form SignInRedirect posted.
                Assert.NotEqual(token, state.AccessToken);
                Assert.Equal("anna", _server.Server.Store.UserOfToken(state.AccessToken)["Login"].ToString());
            }
        }

        [Fact]
        public void AWebSignInLeavesASignedOutUserSignedOut()
        {
            using (var book = Book("<a href=\"" + SignInRedirect() + "\">signed in</a>"))
            using (var app = new AppRun(_server))
            {
                app.Start(book.BundlePath);
                app.WaitFor("XWalkView \"First page (");
                app.Send("link " + WebPage + " 1");
                var screen = app.WaitFor("ActionBarEditText \"pelteno://collection\"");
                // The collection opens, but the menu still offers sign-in and not sign-out.
                Assert.Contains("GeneralMenuLogin", screen);
                Assert.DoesNotContain("GeneralMenuLogout", screen);
            }
        }

        // The sign-in page's form, sent as the user would: the redirect with the code that it gives.
        private string SignInRedirect()
        {
            // Auto-redirect is off, so the Location header of the form's reply is read instead of
            // being followed.
            using (var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }))
            {
                var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["username"] = "anna", ["password"] = "anna-reads" });
                return http.PostAsync(_server.Address + "/oauth", form).Result.Headers.Location.ToString();
            }
        }

        // A bundle whose first page links to the second page and to what is given, and the second page to a PDF.
        private static TestBundle Book(string link)
        {
            // The given link comes after the link to second.html, so it is anchor 1. With an empty
            // string the page has one link. The props entry makes /index.html the file the bundle
            // opens on.
            return new TestBundle(new Dictionary<string, string>
            {
                ["data/index.html"] = "<html><head><title>First page</title></head><body><a href=\"second.html\">on</a> " + link + "</body></html>",
                ["data/second.html"] = SecondPage,
                ["data/doc.pdf"] = "%PDF-1.4\n1 0 obj<</Type/Catalog/Pages 2 0 R>>endobj\n2 0 obj<</Type/Pages/Kids[3 0 R]/Count 1>>endobj\n"
                    + "3 0 obj<</Type/Page/Parent 2 0 R/MediaBox[0 0 200 200]>>endobj\nxref\n0 1\n0000000000 65535 f \ntrailer<</Size 4/Root 1 0 R>>\nstartxref\n9\n%%EOF",
                ["meta/.bundleprops"] = TestBundle.Attribute("main_file", "string", "\"/index.html\""),
            });
        }

        // Status, content range and body of a GET from the app's local server.
        private static string Fetch(string url, string range)
        {
            using (var http = new HttpClient())
            using (var request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                if (range != null)
                {
                    request.Headers.Add("Range", range);
                }
                var reply = http.SendAsync(request).Result;
                // A missing content range prints as nothing, so a whole-file reply reads "200",
                // two spaces, then the body.
                return (int) reply.StatusCode + " " + reply.Content.Headers.ContentRange + " " + reply.Content.ReadAsStringAsync().Result;
            }
        }
    }
}
