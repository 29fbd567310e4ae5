// Stand-in for Android's SearchView (Android.Widget): a query field that reports its changes, its
// submission, its focus and its closing.
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class SearchView : LinearLayout
    {
        public SearchView(Context context) : base(context)
        {
        }

        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;

        public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;

        public event EventHandler<QueryTextFocusChangeEventArgs> QueryTextFocusChange;

        public event EventHandler<CloseEventArgs> Close;

        public string Query { get; private set; } = "";

        public string QueryHint { get; set; }

        public void SetQuery(string query, bool submit)
        {
            if (Query != query)
            {
                Query = query ?? "";
                QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(false, Query));
            }
            // Submit is raised here even for an empty or blank query; Android submits only a query
            // with non-blank text.
            if (submit)
            {
                QueryTextSubmit?.Invoke(this, new QueryTextSubmitEventArgs(false, Query));
            }
        }

        // The close button: unless a handler takes it, the query is cleared.
        public void PerformClose()
        {
            var args = new CloseEventArgs(false);
            Close?.Invoke(this, args);
            if (!args.Handled)
            {
                SetQuery("", false);
                ClearFocus();
            }
        }

        internal override void OnFocusChanged(bool gainFocus)
        {
            base.OnFocusChanged(gainFocus);
            QueryTextFocusChange?.Invoke(this, new QueryTextFocusChangeEventArgs(gainFocus));
        }

        public class QueryTextChangeEventArgs : EventArgs
        {
            public QueryTextChangeEventArgs(bool handled, string newText)
            {
                Handled = handled;
                NewText = newText;
            }

            public bool Handled { get; set; }

            public string NewText { get; }
        }

        public class QueryTextSubmitEventArgs : EventArgs
        {
            public QueryTextSubmitEventArgs(bool handled, string query)
            {
                Handled = handled;
                Query = query;
            }

            public bool Handled { get; set; }

            public string Query { get; }
        }

        public class QueryTextFocusChangeEventArgs : EventArgs
        {
            public QueryTextFocusChangeEventArgs(bool hasFocus)
            {
                HasFocus = hasFocus;
            }

            public bool HasFocus { get; }
        }

        public class CloseEventArgs : EventArgs
        {
            public CloseEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }
    }
}
