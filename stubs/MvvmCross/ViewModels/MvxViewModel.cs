// Stand-in for MvvmCross's MvxViewModel (Cirrious.MvvmCross.ViewModels).
namespace Cirrious.MvvmCross.ViewModels
{
    public abstract class MvxViewModel : MvxNavigatingObject, IMvxViewModel
    {
        public virtual void Start()
        {
        }
    }
}
