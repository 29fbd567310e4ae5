// Stand-in for MvvmCross's IMvxApplication (Cirrious.MvvmCross.ViewModels): the app that registers its services.
namespace Cirrious.MvvmCross.ViewModels
{
    public interface IMvxApplication
    {
        void Initialize();
    }
}
