// Stand-in for Android's adapters (Android.Widget): IAdapter, IListAdapter and BaseAdapter, which
// hand a list view its rows.
using System.Collections.Generic;
using Android.Database;
using Android.Views;

namespace Android.Widget
{
    public interface IAdapter : Android.Runtime.IJavaObject
    {
        int Count { get; }

        Java.Lang.Object GetItem(int position);

        long GetItemId(int position);

        View GetView(int position, View convertView, ViewGroup parent);

        void RegisterDataSetObserver(DataSetObserver observer);

        void UnregisterDataSetObserver(DataSetObserver observer);
    }

    public interface IListAdapter : IAdapter
    {
        bool IsEnabled(int position);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        private readonly List<DataSetObserver> _observers = new List<DataSetObserver>();

        public abstract int Count { get; }

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual bool IsEnabled(int position)
        {
            return true;
        }

        public virtual void RegisterDataSetObserver(DataSetObserver observer)
        {
            lock (_observers)
            {
                _observers.Add(observer);
            }
        }

        public virtual void UnregisterDataSetObserver(DataSetObserver observer)
        {
            lock (_observers)
            {
                _observers.Remove(observer);
            }
        }

        public virtual void NotifyDataSetChanged()
        {
            DataSetObserver[] observers;
            lock (_observers)
            {
                observers = _observers.ToArray();
            }
            // Observers are called in the order they registered; Android's DataSetObservable calls
            // them from the last registered to the first.
            foreach (var observer in observers)
            {
                observer.OnChanged();
            }
        }
    }
}
