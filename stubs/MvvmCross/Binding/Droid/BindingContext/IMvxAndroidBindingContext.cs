// Stand-in for MvvmCross's IMvxAndroidBindingContext (Cirrious.MvvmCross.Binding.Droid.BindingContext): a
// binding context that inflates layouts and binds their MvxBind attributes to its data context.
using Android.Views;
using Cirrious.MvvmCross.Binding.BindingContext;

namespace Cirrious.MvvmCross.Binding.Droid.BindingContext
{
    public interface IMvxAndroidBindingContext : IMvxBindingContext
    {
        IMvxLayoutInflaterHolder LayoutInflaterHolder { get; }

        View BindingInflate(int resourceId, ViewGroup viewGroup);

        View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot);
    }
}
