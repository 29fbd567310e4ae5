using System;
using System.Threading;
using Android.Content;
using Android.OS;
using Android.Webkit;
using Client.Core;

namespace Client.Security.Android.Classes.SoftwareKey
{
    /// <summary>
    /// Runs script in a web view of its own, on the UI thread; the view is kept, and with it what the
    /// script defines, until the evaluator is disposed.
    /// </summary>
    public class SoftwareKeyJsEvaluator : Java.Lang.Object, ISoftwareKeyJsEvaluator, IValueCallback
    {
        private readonly Context _context;
        private WebView _webView;
        private AutoResetEvent _evaluated;

        public SoftwareKeyJsEvaluator(Context context)
        {
            _context = context;
        }

        public string Result { get; private set; }

        public event EventHandler<JavaScriptEvaluatedEventArgs> JsEvaluated;

        public void Evaluate(string jsCode, AutoResetEvent evt)
        {
            _evaluated = evt;
            Action evaluate = () =>
            {
                if (_webView == null)
                {
                    _webView = new WebView(_context);
                    _webView.Settings.JavaScriptEnabled = true;
                }
                _webView.EvaluateJavascript(jsCode, this);
            };

            if (Looper.MyLooper() == Looper.MainLooper)
            {
                evaluate();
            }
            else
            {
                new Handler(Looper.MainLooper).Post(evaluate);
            }
        }

        public void OnReceiveValue(Java.Lang.Object value)
        {
            Result = value?.ToString();
            JsEvaluated?.Invoke(this, new JavaScriptEvaluatedEventArgs { Result = Result });
            _evaluated.Set();
        }

        protected override void Dispose(bool disposing)
        {
            _webView?.Destroy();
        }
    }
}
