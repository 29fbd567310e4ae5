// Stand-in for Android's DataSetObserver (Android.Database): told when an adapter's data changes.
namespace Android.Database
{
    public abstract class DataSetObserver : Java.Lang.Object
    {
        public virtual void OnChanged()
        {
        }

        public virtual void OnInvalidated()
        {
        }
    }
}
