// Stand-in for MvvmCross's IMvxBindingContextOwner (Cirrious.MvvmCross.Binding.BindingContext).
namespace Cirrious.MvvmCross.Binding.BindingContext
{
    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; set; }
    }
}
