// Stand-in for MvvmCross's IMvxViewModel (Cirrious.MvvmCross.ViewModels).
namespace Cirrious.MvvmCross.ViewModels
{
    public interface IMvxViewModel
    {
        void Start();
    }
}
