using System;

namespace Client.Core
{
    public class JavaScriptEvaluatedEventArgs : EventArgs
    {
        /// <summary>
        /// The value of the script, as JSON.
        /// </summary>
        public string Result { get; set; }
    }
}
