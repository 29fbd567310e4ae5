// Stand-in for MvvmCross's Android view presenter (Cirrious.MvvmCross.Droid.Views): a view model request
// starts the activity that the views container names for it; the view model type travels in the intent.
// Page views (fragments) are not shown here: the app shows them itself.
using System;
using Android.App;
using Android.Content;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;

namespace Cirrious.MvvmCross.Droid.Views
{
    public class MvxAndroidViewPresenter
    {
        public const string ViewModelTypeExtra = "MvxLaunchData";

        public virtual void Show(MvxViewModelRequest request)
        {
            var viewType = Mvx.Resolve<IMvxViewsContainer>().GetViewType(request.ViewModelType);
            if (!typeof (Activity).IsAssignableFrom(viewType))
                throw new InvalidOperationException(viewType.FullName + " is not an activity; only activities are shown for a view model request");

            var activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
            var context = activity ?? Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext;
            var intent = new Intent(context, viewType);
            intent.PutExtra(ViewModelTypeExtra, request.ViewModelType.AssemblyQualifiedName);
            if (activity == null)
                intent.AddFlags(ActivityFlags.NewTask);
            context.StartActivity(intent);
        }
    }
}
