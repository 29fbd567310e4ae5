/*
 * Contract for running JavaScript code with a wait handle, then reading its result or the
 * JsEvaluated event.
 */
using System;
using Android.Webkit;
using Client.Core;

namespace Client.Security.Android.Classes.SoftwareKey
{
    public interface ISoftwareKeyJsEvaluator : IDisposable
    {
        void Evaluate(string jsCode, System.Threading.AutoResetEvent evt);
        string Result { get; }
        event EventHandler<JavaScriptEvaluatedEventArgs> JsEvaluated;
    }
}
