// Stand-in for MvvmCross's MvxListView (Cirrious.MvvmCross.Binding.Droid.Views): a list view whose MvxAdapter
// shows ItemsSource with the local:MvxItemTemplate layout; ItemClick is a command run with the clicked item.
// An adapter set later takes over the items and the template.
using System.Collections;
using System.Windows.Input;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Cirrious.MvvmCross.Binding.Droid.Views
{
    public class MvxListView : ListView
    {
        public MvxListView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Adapter = MvxAdapter.ForView(this, context, attrs, () => ItemClick);
        }

        public new MvxAdapter Adapter
        {
            get { return base.Adapter as MvxAdapter; }
            set { base.Adapter = MvxAdapter.TakingOver(Adapter, value); }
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
