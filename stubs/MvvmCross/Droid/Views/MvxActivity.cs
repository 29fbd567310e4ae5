// Stand-in for MvvmCross's MvxActivity (Cirrious.MvvmCross.Droid.Views): an activity with a binding context
// whose data context is its view model. On create it makes sure that the setup has run, then builds its
// view model (the type from the presenter's intent, else the one that the views container maps to this
// activity) with IocConstruct and starts it. SetContentView(layout) inflates with MvxBind bindings.
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.Platform;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;

namespace Cirrious.MvvmCross.Droid.Views
{
    public class MvxActivity : Activity, IMvxBindingContextOwner, IMvxDataConsumer, IMvxLayoutInflaterHolder
    {
        public MvxActivity()
        {
            BindingContext = new MvxAndroidBindingContext(this, this);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }

        public IMvxViewModel ViewModel
        {
            get { return DataContext as IMvxViewModel; }
            set { DataContext = value; }
        }

        public override void SetContentView(int layoutResID)
        {
            SetContentView(this.BindingInflate(layoutResID, null));
        }

        internal virtual void EnsureSetupInitialized()
        {
            MvxAndroidSetup.EnsurePrimaryInitialized(this).EnsureInitialized();
        }

        protected override void OnCreate(Bundle bundle)
        {
            EnsureSetupInitialized();
            base.OnCreate(bundle);
            Mvx.Resolve<MvxAndroidCurrentTopActivity>().OnCreateOrResume(this);
            if (ViewModel == null)
            {
                var viewModelType = ViewModelType();
                if (viewModelType != null)
                {
                    var viewModel = (IMvxViewModel) Mvx.IocConstruct(viewModelType);
                    viewModel.Start();
                    ViewModel = viewModel;
                }
            }
        }

        protected override void OnResume()
        {
            Mvx.Resolve<MvxAndroidCurrentTopActivity>().OnCreateOrResume(this);
            base.OnResume();
        }

        protected override void OnDestroy()
        {
            Mvx.Resolve<MvxAndroidCurrentTopActivity>().OnDestroy(this);
            BindingContext.ClearAllBindings();
            base.OnDestroy();
        }

        private Type ViewModelType()
        {
            var name = Intent == null ? null : Intent.GetStringExtra(MvxAndroidViewPresenter.ViewModelTypeExtra);
            if (name != null)
                return Type.GetType(name, true);
            var container = Mvx.Resolve<IMvxViewsContainer>() as MvxViewsContainer;
            return container == null ? null : container.FindViewModelType(GetType());
        }
    }
}
