// Stand-in for MvvmCross's MvxAdapter (Cirrious.MvvmCross.Binding.Droid.Views): a list adapter over
// ItemsSource whose rows are item templates bound to their items; it follows INotifyCollectionChanged.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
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
            // With no ItemsSource this stub returns null silently, whereas MvvmCross also traces
            // an error saying that GetView was called while ItemsSource is null.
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
            MvxMainThreadDispatchingObject.OnMainThread(NotifyDataSetChanged);
        }

        // The adapter of an MvxListView or MvxGridView: its rows are the layout's local:MvxItemTemplate, and a click on
        // a row runs the view's ItemClick command with the row's item.
        internal static MvxAdapter ForView(AbsListView view, Context context, IAttributeSet attrs, Func<ICommand> itemClick)
        {
            var adapter = new MvxAdapter(context);
            if (attrs != null)
                adapter.ItemTemplateId = attrs.GetAttributeResourceValue(MvxBindingLayoutFactory.ResAuto, "MvxItemTemplate", 0);
            view.ItemClick += (sender, args) =>
            {
                var item = ((MvxAdapter) view.Adapter).GetRawItem(args.Position);
                var command = itemClick();
                // A row whose item is null still runs the command here, with a null parameter, if
                // CanExecute(null) allows it; MvvmCross's list views return without running the
                // command when the clicked item is null.
                if (command != null && command.CanExecute(item))
                    command.Execute(item);
            };
            return adapter;
        }

        // An adapter set on the view later takes over the items and the template of the one before.
        internal static MvxAdapter TakingOver(MvxAdapter old, MvxAdapter value)
        {
            if (old != null && value != null && !ReferenceEquals(old, value))
            {
                value.ItemTemplateId = old.ItemTemplateId;
                value.ItemsSource = old.ItemsSource;
            }
            return value;
        }
    }
}
