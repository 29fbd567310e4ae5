// Stand-in for MvvmCross's IMvxLayoutInflaterHolder (Cirrious.MvvmCross.Binding.Droid.BindingContext): whose
// layout inflater a binding context inflates with (the activity's).
using Android.Views;

namespace Cirrious.MvvmCross.Binding.Droid.BindingContext
{
    public interface IMvxLayoutInflaterHolder
    {
        LayoutInflater LayoutInflater { get; }
    }
}
