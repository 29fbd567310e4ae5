// Stand-in for Android's WebView (Android.Webkit): a view that keeps its URL and evaluates script by
// handing it to Jint (one script engine per view, so a page's state stays between calls); the
// result reaches the callback as JSON, as on Android ("null" for undefined or an error).
// Also the small Webkit types that the app uses: WebSettings, IValueCallback, WebChromeClient and
// WebResourceResponse. Nothing is drawn.
using System.IO;
using Android.Content;
using Android.Util;
using Android.Views;
using Jint;
using Jint.Native.Json;
using Jint.Runtime;

namespace Android.Webkit
{
    public interface IValueCallback : Android.Runtime.IJavaObject
    {
        void OnReceiveValue(Java.Lang.Object value);
    }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
    }

    public class WebView : ViewGroup
    {
        private Engine _engine;
        private WebChromeClient _chromeClient;

        public WebView(Context context) : base(context)
        {
        }

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        public string Url { get; private set; }

        public void SetWebChromeClient(WebChromeClient client)
        {
            _chromeClient = client;
        }

        public void LoadUrl(string url)
        {
            Url = url;
            _engine = null;
            _chromeClient?.OnProgressChanged(this, 100);
        }

        public void EvaluateJavascript(string script, IValueCallback resultCallback)
        {
            var engine = _engine ?? (_engine = new Engine());
            string result;
            try
            {
                var value = engine.Evaluate(script);
                var json = value.IsUndefined() ? null : new JsonSerializer(engine).Serialize(value);
                result = json == null || json.IsUndefined() ? "null" : json.ToString();
            }
            catch (JavaScriptException)
            {
                result = "null";
            }
            resultCallback?.OnReceiveValue(new Java.Lang.String(result));
        }

        public void Destroy()
        {
            _engine = null;
        }
    }

    public class WebChromeClient : Java.Lang.Object
    {
        public interface ICustomViewCallback : Android.Runtime.IJavaObject
        {
            void OnCustomViewHidden();
        }

        public virtual void OnProgressChanged(WebView view, int newProgress)
        {
        }

        public virtual void OnShowCustomView(View view, ICustomViewCallback callback)
        {
        }

        public virtual void OnHideCustomView()
        {
        }
    }

    public class WebResourceResponse : Java.Lang.Object
    {
        public WebResourceResponse(string mimeType, string encoding, Stream data)
        {
            MimeType = mimeType;
            Encoding = encoding;
            Data = data;
        }

        public string MimeType { get; set; }

        public string Encoding { get; set; }

        public Stream Data { get; set; }
    }
}
