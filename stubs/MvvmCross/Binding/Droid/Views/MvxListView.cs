// Stand-in for MvvmCross's MvxListView (Cirrious.MvvmCross.Binding.Droid.Views): a list view whose MvxAdapter
// shows ItemsSource with the local:MvxItemTemplate layout; ItemClick is a command run with the clicked item.
// An adapter set later takes over the items and the template.
using System.Collections;
using System.Windows.Input;
using Android.Content;
using Android.Util;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace Cirrious.MvvmCross.Binding.Droid.Views
{
    public class MvxListView : ListView
    {
        public MvxListView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            var adapter = new MvxAdapter(context);
            if (attrs != null)
                adapter.ItemTemplateId = attrs.GetAttributeResourceValue(MvxBindingLayoutFactory.ResAuto, "MvxItemTemplate", 0);
            Adapter = adapter;
            base.ItemClick += (sender, args) =>
            {
                var item = Adapter.GetRawItem(args.Position);
                if (ItemClick != null && ItemClick.CanExecute(item))
                    ItemClick.Execute(item);
            };
        }

        public new MvxAdapter Adapter
        {
            get { return base.Adapter as MvxAdapter; }
            set
            {
                var old = Adapter;
                if (old != null && value != null && !ReferenceEquals(old, value))
                {
                    value.ItemTemplateId = old.ItemTemplateId;
                    value.ItemsSource = old.ItemsSource;
                }
                base.Adapter = value;
            }
        }

        public IEnumerable ItemsSource
        {
            get { return Adapter.ItemsSource; }
            set { Adapter.ItemsSource = value; }
        }

        public int ItemTemplateId
        {
            get { return Adapter.ItemTemplateId; }
            set { Adapter.ItemTemplateId = value; }
        }

        public new ICommand ItemClick { get; set; }
    }
}
