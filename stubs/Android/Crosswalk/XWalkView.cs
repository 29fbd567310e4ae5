// Stand-in for the Java side of Crosswalk's web view, the class org.xwalk.core.XWalkView (a Chromium
// view; here a renderer with no pixels), reached through the JNI stand-in. It keeps its resource and
// UI clients and the URL, title and links of its page. A load runs on a thread of its own: it asks
// the resource client for the page (shouldInterceptLoadRequest; with no answer an http(s) page is
// fetched, and a redirect is followed as a link is), reads it and takes the title from its <title>
// if it is HTML. Start, progress and finish (and load errors) reach the clients on the UI thread. A
// link followed in the page (XWalkScreen.TapLink) or a redirect first asks the resource client
// whether to take it over (shouldOverrideUrlLoading); a load that the app asks for does not.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Webkit;

namespace Crosswalk
{
    [Register("org/xwalk/core/XWalkView")]
    internal sealed class XWalkView : JavaObject
    {
        private const string ViewAndUrl = "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;)V";
        private const int ErrorConnect = -6;
        private const int ErrorUnsupportedScheme = -10;
        private static readonly HttpClient Http = new HttpClient(new HttpClientHandler {AllowAutoRedirect = false});
        private JavaObject _resourceClient;
        private JavaObject _uiClient;
        private string _url;
        private string _title;
        private List<string> _links = new List<string>();
        private int _load;

        // The page as the Device shows it: title, URL and links; null before the first load.
        internal string Page => _url == null ? null : _title + " (" + _url + ")" + string.Concat(_links.Select((link, i) => " [" + i + "] " + link));

        internal void TapLink(int index)
        {
            Follow(_links[index]);
        }

        private void Follow(string url)
        {
            if (Call(_resourceClient, "shouldOverrideUrlLoading", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;)Z", this, url) is true)
            {
                return;
            }
            Load(url, null);
        }

        [Register("<init>", "(Landroid/content/Context;Landroid/app/Activity;)V", "")]
        private void Init(object context, object activity)
        {
        }

        [Register("setResourceClient", "(Lorg/xwalk/core/XWalkResourceClient;)V", "")]
        private void SetResourceClient(JavaObject client)
        {
            _resourceClient = client;
        }

        [Register("setUIClient", "(Lorg/xwalk/core/XWalkUIClient;)V", "")]
        private void SetUIClient(JavaObject client)
        {
            _uiClient = client;
        }

        [Register("getUrl", "()Ljava/lang/String;", "")]
        private string GetUrl()
        {
            return _url;
        }

        [Register("getTitle", "()Ljava/lang/String;", "")]
        private string GetTitle()
        {
            return _title;
        }

        // No script runs here: there are no timers to pause and nothing to hide.
        [Register("pauseTimers", "()V", "")]
        private void PauseTimers()
        {
        }

        [Register("resumeTimers", "()V", "")]
        private void ResumeTimers()
        {
        }

        [Register("onHide", "()V", "")]
        private void OnHide()
        {
        }

        [Register("onShow", "()V", "")]
        private void OnShow()
        {
        }

        // The load under way reports nothing more.
        [Register("onDestroy", "()V", "")]
        private void OnDestroy()
        {
            Interlocked.Increment(ref _load);
        }

        // content, if given, is the page (an HTML text) and url its address.
        [Register("load", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        private void Load(string url, string content)
        {
            var load = Interlocked.Increment(ref _load);
            Task.Run(() => Fetch(load, url, content));
        }

        private void Fetch(int load, string url, string content)
        {
            try
            {
                OnUiThread(load, () =>
                {
                    _url = url;
                    _title = null;
                    _links = new List<string>();
                    Call(_resourceClient, "onLoadStarted", ViewAndUrl, this, url);
                    Call(_uiClient, "onPageLoadStarted", ViewAndUrl, this, url);
                });
                var page = content != null ? new Document("text/html", null, new MemoryStream(Encoding.UTF8.GetBytes(content)), -1) : Request(load, url);
                if (page == null)
                {
                    return;
                }
                var body = Read(load, page.Data, page.Length);
                var html = page.MimeType?.StartsWith("text/html", StringComparison.OrdinalIgnoreCase) == true ? Charset(page.Encoding).GetString(body) : "";
                var title = Regex.Match(html, "<title[^>]*>(.*?)</title>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                var links = Regex.Matches(html, "<a\\s[^>]*?href\\s*=\\s*[\"']([^\"']*)[\"']", RegexOptions.IgnoreCase).Select(m => Resolve(url, WebUtility.HtmlDecode(m.Groups[1].Value))).ToList();
                OnUiThread(load, () =>
                {
                    _title = title.Success ? WebUtility.HtmlDecode(title.Groups[1].Value).Trim() : null;
                    _links = links;
                    Call(_resourceClient, "onProgressChanged", "(Lorg/xwalk/core/XWalkView;I)V", this, 100);
                    if (_title != null)
                    {
                        Call(_uiClient, "onReceivedTitle", ViewAndUrl, this, _title);
                    }
                    Call(_resourceClient, "onLoadFinished", ViewAndUrl, this, url);
                    Call(_uiClient, "onPageLoadStopped", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;Lorg/xwalk/core/XWalkUIClient$LoadStatus;)V", this, url, XWalkUIClient.LoadStatus.Finished);
                });
            }
            catch (Exception e)
            {
                ActivityThread.Report(e);
            }
        }

        // The page, or null when the load went on to another address.
        private Document Request(int load, string url)
        {
            if (Call(_resourceClient, "shouldInterceptLoadRequest", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;)Landroid/webkit/WebResourceResponse;", this, url) is WebResourceResponse response)
            {
                return new Document(response.MimeType, response.Encoding, response.Data, response.Data?.CanSeek == true ? response.Data.Length : -1);
            }
            if (!url.StartsWith("http:", StringComparison.OrdinalIgnoreCase) && !url.StartsWith("https:", StringComparison.OrdinalIgnoreCase))
            {
                if (url != "about:blank")
                {
                    Error(load, ErrorUnsupportedScheme, "unsupported scheme", url);
                }
                return new Document(null, null, null, -1);
            }
            try
            {
                var reply = Http.GetAsync(url, HttpCompletionOption.ResponseHeadersRead).GetAwaiter().GetResult();
                if ((int) reply.StatusCode / 100 == 3 && reply.Headers.Location != null)
                {
                    var next = Resolve(url, reply.Headers.Location.OriginalString);
                    reply.Dispose();
                    OnUiThread(load, () => Follow(next));
                    return null;
                }
                var type = reply.Content.Headers.ContentType;
                return new Document(type?.MediaType, type?.CharSet, reply.Content.ReadAsStreamAsync().GetAwaiter().GetResult(), reply.Content.Headers.ContentLength ?? -1);
            }
            catch (HttpRequestException e)
            {
                Error(load, ErrorConnect, e.Message, url);
                return new Document(null, null, null, -1);
            }
        }

        // Reads the page to its end (and closes it), telling the progress when its length is known.
        private byte[] Read(int load, Stream data, long length)
        {
            using (data)
            using (var body = new MemoryStream())
            {
                var buffer = new byte[8192];
                var shown = 0;
                int count;
                while (data != null && (count = data.Read(buffer, 0, buffer.Length)) > 0)
                {
                    body.Write(buffer, 0, count);
                    var progress = length > 0 ? (int) (body.Length * 100 / length) : 0;
                    if (progress > shown && progress < 100)
                    {
                        shown = progress;
                        OnUiThread(load, () => Call(_resourceClient, "onProgressChanged", "(Lorg/xwalk/core/XWalkView;I)V", this, progress));
                    }
                }
                return body.ToArray();
            }
        }

        private void Error(int load, int code, string description, string url)
        {
            OnUiThread(load, () => Call(_resourceClient, "onReceivedLoadError", "(Lorg/xwalk/core/XWalkView;ILjava/lang/String;Ljava/lang/String;)V", this, code, description, url));
        }

        // Runs on the UI thread unless a later load (or onDestroy) came first.
        private void OnUiThread(int load, Action action)
        {
            Looper.Post(() =>
            {
                if (load == Volatile.Read(ref _load))
                {
                    action();
                }
            });
        }

        private static string Resolve(string page, string href)
        {
            return Regex.IsMatch(href, "^[A-Za-z][A-Za-z0-9+.-]*:") || !Uri.TryCreate(page, UriKind.Absolute, out var root) ? href : new Uri(root, href).AbsoluteUri;
        }

        private static Encoding Charset(string name)
        {
            try
            {
                return name == null ? Encoding.UTF8 : Encoding.GetEncoding(name);
            }
            catch (ArgumentException)
            {
                return Encoding.UTF8;
            }
        }

        private sealed class Document
        {
            public Document(string mimeType, string encoding, Stream data, long length)
            {
                MimeType = mimeType;
                Encoding = encoding;
                Data = data;
                Length = length;
            }

            public string MimeType { get; }

            public string Encoding { get; }

            public Stream Data { get; }

            public long Length { get; }
        }
    }
}
