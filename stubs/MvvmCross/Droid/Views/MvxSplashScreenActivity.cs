// Stand-in for MvvmCross's MvxSplashScreenActivity (Cirrious.MvvmCross.Droid.Views): shows its layout
// while the setup's second stage runs in the background, then triggers IMvxAppStart.Start on the UI thread.
using Android.OS;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Droid.Platform;
using Cirrious.MvvmCross.ViewModels;

namespace Cirrious.MvvmCross.Droid.Views
{
    public abstract class MvxSplashScreenActivity : MvxActivity
    {
        private readonly int _resourceId;

        protected MvxSplashScreenActivity(int resourceId)
        {
            _resourceId = resourceId;
        }

        internal override void EnsureSetupInitialized()
        {
            MvxAndroidSetup.EnsurePrimaryInitialized(this);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(_resourceId);
        }

        protected override void OnResume()
        {
            base.OnResume();
            var dispatcher = Mvx.Resolve<IMvxMainThreadDispatcher>();
            Mvx.Resolve<MvxAndroidSetup>().InitializeSecondaryAsync().ContinueWith(initialization =>
                dispatcher.RequestMainThreadAction(() =>
                {
                    initialization.GetAwaiter().GetResult();
                    // Unlike MvvmCross, whose splash screen starts the app only if it is still
                    // resumed when setup completes, this stub starts it even after the activity
                    // has been paused.
                    TriggerFirstNavigate();
                }));
        }

        protected virtual void TriggerFirstNavigate()
        {
            Mvx.Resolve<IMvxAppStart>().Start();
        }
    }
}
