// Stand-in for MvvmCross's IMvxAppStart (Cirrious.MvvmCross.ViewModels): shows the first view model.
namespace Cirrious.MvvmCross.ViewModels
{
    public interface IMvxAppStart
    {
        void Start(object hint = null);
    }
}
