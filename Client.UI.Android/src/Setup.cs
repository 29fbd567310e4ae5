/*
 * Configures MvvmCross startup for the Android client. It creates the shared app object and
 * registers explicit view-model-to-view pairs in the views container. It also names the assembly
 * that holds the Android views and the one that holds the portable view models, and installs a
 * debug trace.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Content;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Droid.Platform;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using Client.UI.Portable;
using Client.UI.Portable.ViewModels;

namespace Client.UI.Android
{
    public class Setup : MvxAndroidSetup
    {
        public Setup(Context applicationContext)
            : base(applicationContext)
        {
        }

        protected override IMvxApplication CreateApp()
        {
            return new AndroidApp();
        }

        protected override void InitializeViewLookup()
        {
            // ContentViewModel and BlankViewModel both map to BlankView, so one view class serves
            // two view models. Each key must appear once, because a repeated view-model type makes
            // the dictionary initializer throw.
            var viewModelViewLookup = new Dictionary<Type, Type>
            {
                {typeof (MainViewModel), typeof (Views.MainView)},
                {typeof (LoginViewModel), typeof (Views.LoginView)},
                {typeof (CollectionViewModel), typeof (Views.CollectionView)},
                {typeof (BlankViewModel), typeof (Views.BlankView)},
                {typeof (PdfViewModel), typeof (Views.PdfView)},
                {typeof (ContentViewModel), typeof (Views.BlankView)},
                {typeof (HtmlViewModel), typeof (Views.HtmlView)},
                {typeof (FeedViewModel), typeof (Views.FeedView)}
            };

            var container = Mvx.Resolve<IMvxViewsContainer>();
            container.AddAll(viewModelViewLookup);
        }

        /// <summary>
        /// Views are taken from this Android project's assembly, the one that contains AndroidApp.
        /// </summary>
        protected override Assembly[] GetViewAssemblies()
            => new[] {typeof (AndroidApp).Assembly};

        /// <summary>
        /// View models are taken from the assembly that holds the portable App type.
        /// </summary>
        protected override Assembly[] GetViewModelAssemblies()
            => new[] {typeof (App).Assembly};

        protected override IMvxTrace CreateDebugTrace()
           => new MvxDebugTrace();
    }
}
