/*
 * Page implementation that shows its view model as an Android fragment inside the top activity's
 * content frame. Show queues ShowFragment on the main thread. If the page is active, ShowFragment
 * removes the fragment recorded in the shared IFragmentHost, creates this page's fragment on its
 * first show from a class name derived from ViewType, points the fragment's DataContext at
 * ViewModel, and swaps it into the frame. Because the host is registered as a singleton, each page
 * can remove the fragment another page left showing. Dispose removes this page's own fragment.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;

using Cirrious.CrossCore.Droid;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.MvvmCross.Views;
using Client.Standalone.DataProviders.Portable.Interfaces;
using Client.UI.Portable.Classes;
using Client.UI.Portable.Interfaces;

namespace Client.UI.Android.Classes
{
    public class AndroidPage : Page
    {
        /// <summary>
        /// IOAuth2Provider is resolved from Mvx during construction, so it must be registered
        /// before any page is built.
        /// </summary>
        public AndroidPage(IFragmentHost fragmentHost,
            IViewModelTypeResolver viewModelTypeResolver,
            IContentViewModelTypeResolver contentViewModelTypeResolver,
            IMvxViewsContainer viewsContainer,
            IMvxMainThreadDispatcher mainThreadDispatcher,
            IMvxAndroidGlobals globals,
            IMvxAndroidCurrentTopActivity currentTopActivity)
            : base(viewModelTypeResolver, contentViewModelTypeResolver, viewsContainer, Mvx.Resolve<IOAuth2Provider>())
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _globals = globals;
            _currentTopActivity = currentTopActivity;
            _fragmentHost = fragmentHost;
        }

        public const int FrameLayoutId = Resource.Id.MainViewContentFrameLayout;

        private readonly IMvxMainThreadDispatcher _mainThreadDispatcher;
        private readonly IMvxAndroidGlobals _globals;
        private readonly IMvxAndroidCurrentTopActivity _currentTopActivity;
        private readonly IFragmentHost _fragmentHost;

        /// <summary>
        /// Looked up on every access, so it always refers to whichever activity is currently on
        /// top.
        /// </summary>
        public FragmentManager FragmentManager
        {
            get
            {
                return _currentTopActivity.Activity.FragmentManager;
            }
        }

        /// <summary>
        /// Backed by the shared host, so every page reads and writes the same value.
        /// </summary>
        public Fragment CurrentFragment
        {
            get { return _fragmentHost.CurrentFragment; }
            set { _fragmentHost.CurrentFragment = value; }
        }

        public Fragment Fragment { get; set; }

        /// <summary>
        /// Removes and releases this page's fragment in a committed transaction; the shared host's
        /// CurrentFragment is not changed here.
        /// </summary>
        public override void Dispose()
        {
            if(Fragment != null)
            {
                var transaction = FragmentManager.BeginTransaction();
                transaction.Remove(Fragment);
                Fragment = null;
                transaction.Commit();
            }
            base.Dispose();
        }

        public override void Show()
        {
            _mainThreadDispatcher.RequestMainThreadAction(ShowFragment);
        }

        private void ShowFragment()
        {
            // Because the action is queued, the page may have become inactive by the time it runs,
            // and it then does nothing.
            if (IsActive)
            {
                var fragmentTransaction = FragmentManager.BeginTransaction();

                if (CurrentFragment != null)
                    fragmentTransaction.Remove(CurrentFragment);

                // The fragment is created once and reused on later shows; the data context is
                // checked again each time.
                if (Fragment == null)
                {
                    // Fragment.Instantiate takes the Java class name built by FragmentName from
                    // the view type.
                    Fragment = Fragment.Instantiate(_globals.ApplicationContext, FragmentName(ViewType));
                    FixupDataContext();

                    fragmentTransaction.Replace(FrameLayoutId, Fragment);
                }
                else
                {
                    FixupDataContext();
                    fragmentTransaction.Replace(FrameLayoutId, Fragment);
                }

                CurrentFragment = Fragment;
                fragmentTransaction.Commit();
                
            }
        }

        /// <summary>
        /// Only fragments that are IMvxDataConsumer get a data context, and it is assigned only
        /// when it does not already reference ViewModel, which avoids rebinding.
        /// </summary>
        protected virtual void FixupDataContext()
        {
            var dataConsumer = Fragment as IMvxDataConsumer;
            if (dataConsumer == null)
                return;

            if (!ReferenceEquals(dataConsumer.DataContext, ViewModel))
                dataConsumer.DataContext = ViewModel;
        }

        /// <summary>
        /// Lowercases only the namespace, in line with the Java package names Xamarin generates;
        /// for example, namespace "A.B.Views" and type "MainFragment" give
        /// "a.b.views.MainFragment", and a type with no namespace gives just its name.
        /// </summary>
        public static string FragmentName(Type fragmentType)
        {
            var rawName = fragmentType.Namespace ?? "";
            if (rawName.Length > 0)
            {
                rawName = rawName.ToLowerInvariant() + ".";
            }

            return rawName + fragmentType.Name;
        }
    }
}
