// Stand-in for MvvmCross's BindingInflate extension (Cirrious.MvvmCross.Binding.Droid.BindingContext).
using Android.Views;
using Cirrious.MvvmCross.Binding.BindingContext;

namespace Cirrious.MvvmCross.Binding.Droid.BindingContext
{
    public static class MvxAndroidBindingContextOwnerExtensions
    {
        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup)
        {
            return ((IMvxAndroidBindingContext) owner.BindingContext).BindingInflate(resourceId, viewGroup);
        }
    }
}
