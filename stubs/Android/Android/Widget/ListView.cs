// Stand-in for Android's list views (Android.Widget): AdapterView, AbsListView, ListView and
// GridView. Each (re)builds one child view per adapter row on the UI thread when its adapter is
// set or reports a change (no scrolling, every row is there), keeps the checked rows of its choice
// mode and raises ItemClick when a row is clicked.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum ChoiceMode
    {
        None = 0,
        Single = 1,
        Multiple = 2
    }

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public virtual bool PerformItemClick(View view, int position, long id)
        {
            if (ItemClick == null)
            {
                return false;
            }
            ItemClick(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }

            public View View { get; }

            public int Position { get; }

            public long Id { get; }
        }
    }

    public abstract class AbsListView : AdapterView
    {
        private readonly HashSet<int> _checked = new HashSet<int>();
        private readonly Observer _observer;
        private IListAdapter _adapter;
        private bool _layoutPending;

        protected AbsListView(Context context) : this(context, null)
        {
        }

        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _observer = new Observer(this);
            var mode = attrs?.GetAttributeValue(AndroidNs, "choiceMode");
            // Any other value, such as multipleChoiceModal, gives None here, though Android knows
            // that mode too.
            ChoiceMode = mode == "singleChoice" ? ChoiceMode.Single : mode == "multipleChoice" ? ChoiceMode.Multiple : ChoiceMode.None;
        }

        public virtual IListAdapter Adapter
        {
            get => _adapter;
            set
            {
                _adapter?.UnregisterDataSetObserver(_observer);
                _adapter = value;
                _adapter?.RegisterDataSetObserver(_observer);
                _checked.Clear();
                RequestRows();
            }
        }

        public ChoiceMode ChoiceMode { get; set; }

        public int Count => _adapter?.Count ?? 0;

        public int CheckedItemCount => _checked.Count;

        public int CheckedItemPosition => ChoiceMode == ChoiceMode.Single && _checked.Count == 1 ? new List<int>(_checked)[0] : -1;

        public bool IsItemChecked(int position)
        {
            return _checked.Contains(position);
        }

        public void SetItemChecked(int position, bool value)
        {
            if (ChoiceMode == ChoiceMode.None)
            {
                return;
            }
            if (ChoiceMode == ChoiceMode.Single && value)
            {
                _checked.Clear();
            }
            if (value)
            {
                _checked.Add(position);
            }
            else
            {
                _checked.Remove(position);
            }
        }

        public void ClearChoices()
        {
            _checked.Clear();
        }

        /// <summary>
        /// Does nothing here, since every row is a child of the list at once.
        /// </summary>
        public void SmoothScrollToPosition(int position)
        {
        }

        public override bool PerformItemClick(View view, int position, long id)
        {
            if (ChoiceMode != ChoiceMode.None)
            {
                SetItemChecked(position, ChoiceMode == ChoiceMode.Single || !IsItemChecked(position));
            }
            return base.PerformItemClick(view, position, id);
        }

        private void RequestRows()
        {
            if (_layoutPending)
            {
                return;
            }
            _layoutPending = true;
            Looper.Post(LayoutRows);
        }

        // One child per row; the row that was at a position is handed back to the adapter as convertView.
        // As on Android, a list that is in no window (e.g. of a dismissed dialog) is not laid out.
        private void LayoutRows()
        {
            _layoutPending = false;
            if (Window == null)
            {
                return;
            }
            var old = new List<View>();
            for (var i = 0; i < ChildCount; i++)
            {
                old.Add(GetChildAt(i));
            }
            RemoveAllViews();
            var count = _adapter?.Count ?? 0;
            for (var position = 0; position < count; position++)
            {
                // The old view at the same position is handed back whatever kind of row it was;
                // Android's recycler hands back only a scrapped view of the same item view type,
                // and builds only the rows on screen.
                var row = _adapter.GetView(position, position < old.Count ? old[position] : null, this);
                if (row != null)
                {
                    AddView(row);
                }
            }
        }

        private sealed class Observer : DataSetObserver
        {
            private readonly AbsListView _list;

            public Observer(AbsListView list)
            {
                _list = list;
            }

            public override void OnChanged()
            {
                _list.RequestRows();
            }
        }
    }

    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context)
        {
        }

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class GridView : AbsListView
    {
        public GridView(Context context) : base(context)
        {
        }

        public GridView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
