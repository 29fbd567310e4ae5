// Stand-in for MvvmCross's MvxAdapter (Cirrious.MvvmCross.Binding.Droid.Views): a list adapter over
// ItemsSource whose rows are item templates bound to their items; it follows INotifyCollectionChanged.
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace Cirrious.MvvmCross.Binding.Droid.Views
{
    public class MvxAdapter : BaseAdapter
    {
        private IEnumerable _itemsSource;

        public MvxAdapter(Context context)
            : this(context, MvxAndroidBindingContext.Current)
        {
        }

        public MvxAdapter(Context context, IMvxAndroidBindingContext bindingContext)
        {
            Context = context;
            BindingContext = bindingContext;
        }

        protected Context Context { get; private set; }

        protected IMvxAndroidBindingContext BindingContext { get; private set; }

        public int ItemTemplateId { get; set; }

        public IEnumerable ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                if (ReferenceEquals(_itemsSource, value))
                    return;
                var old = _itemsSource as INotifyCollectionChanged;
                if (old != null)
                    old.CollectionChanged -= OnItemsSourceCollectionChanged;
                _itemsSource = value;
                var changing = _itemsSource as INotifyCollectionChanged;
                if (changing != null)
                    changing.CollectionChanged += OnItemsSourceCollectionChanged;
                NotifyDataSetChanged();
            }
        }

        public override int Count
        {
            get { return _itemsSource == null ? 0 : _itemsSource.Cast<object>().Count(); }
        }

        public virtual object GetRawItem(int position)
        {
            var list = _itemsSource as IList;
            return list != null ? list[position] : _itemsSource.Cast<object>().ElementAt(position);
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return new MvxJavaContainer(GetRawItem(position));
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return GetView(position, convertView, parent, ItemTemplateId);
        }

        protected virtual View GetView(int position, View convertView, ViewGroup parent, int templateId)
        {
            if (ItemsSource == null)
                return null;
            return GetBindableView(convertView, GetRawItem(position), templateId);
        }

        protected virtual View GetBindableView(View convertView, object dataContext, int templateId)
        {
            var listItem = convertView as IMvxListItemView;
            if (listItem != null && listItem.TemplateId == templateId)
            {
                listItem.DataContext = dataContext;
                return convertView;
            }
            return CreateBindableView(dataContext, templateId) as View;
        }

        protected virtual IMvxListItemView CreateBindableView(object dataContext, int templateId)
        {
            return new MvxListItemView(Context, BindingContext.LayoutInflaterHolder, dataContext, templateId);
        }

        private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            IMvxMainThreadDispatcher dispatcher;
            if (Mvx.TryResolve(out dispatcher))
                dispatcher.RequestMainThreadAction(NotifyDataSetChanged);
            else
                NotifyDataSetChanged();
        }
    }
}
