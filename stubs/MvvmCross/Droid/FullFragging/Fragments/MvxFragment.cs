// Stand-in for MvvmCross's MvxFragment of FullFragging (Cirrious.MvvmCross.Droid.FullFragging.Fragments):
// a fragment with a binding context whose data context is its view model; its bindings end with its view.
using Android.App;
using Android.Views;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.ViewModels;

namespace Cirrious.MvvmCross.Droid.FullFragging.Fragments
{
    public class MvxFragment : Fragment, IMvxBindingContextOwner, IMvxDataConsumer, IMvxLayoutInflaterHolder
    {
        public MvxFragment()
        {
            BindingContext = new MvxAndroidBindingContext(null, this);
        }

        public IMvxAndroidBindingContext BindingContext { get; set; }

        IMvxBindingContext IMvxBindingContextOwner.BindingContext
        {
            get { return BindingContext; }
            set { BindingContext = (IMvxAndroidBindingContext) value; }
        }

        public object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }

        public IMvxViewModel ViewModel
        {
            get { return DataContext as IMvxViewModel; }
            // This only sets the data context; MvvmCross's fragment also calls its virtual
            // OnViewModelSet hook after setting it.
            set { DataContext = value; }
        }

        LayoutInflater IMvxLayoutInflaterHolder.LayoutInflater
        {
            get { return Activity.LayoutInflater; }
        }

        public override void OnDestroyView()
        {
            BindingContext.ClearAllBindings();
            base.OnDestroyView();
        }
    }
}
