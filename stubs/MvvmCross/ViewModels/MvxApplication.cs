// Stand-in for MvvmCross's MvxApplication (Cirrious.MvvmCross.ViewModels): Initialize is where the app
// registers its services; RegisterAppStart makes the given start the one that the platform triggers.
using Cirrious.CrossCore;

namespace Cirrious.MvvmCross.ViewModels
{
    public abstract class MvxApplication : IMvxApplication
    {
        public virtual void Initialize()
        {
        }

        protected void RegisterAppStart(IMvxAppStart appStart)
        {
            Mvx.RegisterSingleton(appStart);
        }
    }
}
