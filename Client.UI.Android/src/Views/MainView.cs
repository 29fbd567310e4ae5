/*
 * Hosts the main browser-like screen: a drawer layout with a navigation menu on the left and a
 * feed panel on the right, plus an address box in the action bar. The drawer toggle, address text
 * and loading state are bound to MainViewModel, so view-model changes drive the UI and the
 * IsLoading setter locks or unlocks the navigation drawer. Typed addresses, files picked from the
 * open-file dialog and file intents for .pelteno paths all become page navigations, which run on
 * worker threads. At creation it also reads a locale-specific promo asset and decides whether to
 * show a promo dialog. That decision uses a used flag kept in shared preferences and a server
 * check.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Views.InputMethods;
using Android.Content;
using Android.Content.PM;
using Chance.MvvmCross.Plugins.UserInteraction;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Droid.Views;
using Client.UI.Portable.ViewModels;
using Client.UI.Portable.Enums;
using Client.UI.Portable.Interfaces;
using Client.UI.Android.Customization;
using Client.Core.Portable.Models;
using Client.Core.Portable.Helpers;
using Client.Standalone.DataProviders.Portable.Interfaces;
using Android.Support.V4.Widget;
using Newtonsoft.Json;

namespace Client.UI.Android.Views
{
    /// <summary>
    /// Handling orientation and screen-size changes in place keeps the activity, its drawers and
    /// its bindings alive on rotation. The two intent filters match file URIs ending in .pelteno;
    /// the second pattern matches paths with another dotted part before that extension.
    /// </summary>
    [Activity(Label = "@string/AppName", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    [IntentFilter(new[] {Intent.ActionView}, Categories = new[] {Intent.CategoryDefault}, DataHost = "*", DataScheme = "file", DataMimeType = "*/*", DataPathPattern = ".*\\\\.pelteno")]
    [IntentFilter(new[] {Intent.ActionView}, Categories = new[] {Intent.CategoryDefault}, DataHost = "*", DataScheme = "file", DataMimeType = "*/*", DataPathPattern = ".*\\\\..*\\\\.pelteno")]
    public class MainView : MvxActivity
    {
        private const string LocaleRu = "ru";
        private const string PromoFileNameRu = "p_ru";
        private const string PromoFileNameEn = "p_en";
        private const string PromoFileName = "promo";
        // The right drawer and the feed drawer share one frame, and the left drawer and the
        // navigation drawer share another, so these constants are aliases for the same views.
        public const int RightDrawerResourceId = Resource.Id.MainViewRightDrawerFrameLayout;
        public const int LeftDrawerResourceId = Resource.Id.MainViewLeftDrawerFrameLayout;
        public const int FeedViewDrawerResourceId = Resource.Id.MainViewRightDrawerFrameLayout;
        public const int NavigationDrawerResourceId = Resource.Id.MainViewLeftDrawerFrameLayout;
        private EditText _addressEditText;
        private NavigationMenuDrawerToggle _drawerToggle;
        internal DrawerLayout Drawer { get; set; }
        private FrameLayout _rightDrawerLayout;
        private bool _isLoading;
        public MainViewModel ViewModel => (MainViewModel) base.ViewModel;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The layout must be inflated before the fragment and view lookups below, or they
            // return null.
            SetContentView(Resource.Layout.main);

            NavigationMenuView navigationMenu = (NavigationMenuView) FragmentManager.FindFragmentById(Resource.Id.MainViewNavigationMenu);
            navigationMenu.ViewModel = ViewModel.Navigation;

            Drawer = FindViewById<DrawerLayout>(Resource.Id.MainViewDrawerLayout);

            _rightDrawerLayout = FindViewById<FrameLayout>(Resource.Id.MainViewRightDrawerFrameLayout);

            ActionBar.SetDisplayHomeAsUpEnabled(true);
            ActionBar.SetHomeButtonEnabled(true);

            // The toggle ties the action-bar home button to the drawer; it is synced to the
            // restored drawer state in OnPostCreate.
            _drawerToggle = new NavigationMenuDrawerToggle(this, Drawer, Resource.Drawable.ic_drawer, Resource.String.drawer_open, Resource.String.drawer_close);
            Drawer.SetDrawerListener(_drawerToggle);

            // The right drawer starts locked closed; UnlockFeedView is what opens it to the user.
            LockDrawer(Resource.Id.MainViewRightDrawerFrameLayout);

            // Assumes the action bar already has a custom view containing ActionBarEditText; Go
            // presses in it trigger navigation.
            _addressEditText = ActionBar.CustomView.FindViewById<EditText>(Resource.Id.ActionBarEditText);
            _addressEditText.EditorAction += AddressEditTextOnEditorAction;
            
            var bindingSet = this.CreateBindingSet<MainView, MainViewModel>();

            bindingSet.Bind(_drawerToggle)
                .For(x => x.IsDrawerVisible)
                .To(x => x.Navigation.IsVisible);

            bindingSet.Bind(_addressEditText)
                .For(m => m.Text)
                .To(m => m.Page.Uri);

            // Binding Page.IsLoading to IsLoading routes every loading change through the setter
            // below, which locks navigation while a page loads.
            bindingSet.Bind(this)
                .For(x => x.IsLoading)
                .To(x => x.Page.IsLoading);

            bindingSet.Apply();

            // with its last tab closed, the window is left as Back leaves it with no tab
            ViewModel.Navigation.PropertyChanged += (sender, args) =>
            {
                // Calls the base implementation directly, skipping this class's OnBackPressed, so
                // neither the page fragment nor the page view model gets a chance to intercept.
                if (args.PropertyName == "SelectedTab" && ViewModel.Navigation.SelectedTab == null)
                    base.OnBackPressed();
            };
                                                                        
            // Set when the activity was started by one of the .pelteno intent filters; the file
            // URI is encoded before navigation.
            if (Intent.Data != null)
            {
                var url = UriHelper.EncodedUri(Intent.DataString);

                Mvx.Resolve<INavigator>().Navigate(url, Target.Page);
            }
            // Fire-and-forget: ReadPromo is async void, so OnCreate returns before the promo check
            // finishes.
            ReadPromo();
        }

        // Loads the promo definition from a JSON asset and returns early if the file is empty or
        // the code is already marked used locally. Otherwise it asks the server whether the code
        // is used and caches the answer. If that request fails, it still goes on to the device and
        // date checks. Any other failure is only traced.
        private async void ReadPromo()
        {
            try
            {
                var locale = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                // Only Russian gets its own asset; for example a "de" or "en" culture both read
                // p_en.
                var promoFileName = (locale == LocaleRu) ? PromoFileNameRu : PromoFileNameEn;
                Promo promo;
                using (var reader = new StreamReader(Assets.Open(promoFileName)))
                {
                    var promoJson = reader.ReadToEnd();
                    promo = JsonConvert.DeserializeObject<Promo>(promoJson);
                }
                if (promo == null) return;

                // A locally stored true skips the network call entirely, so a declined or used
                // promo never shows again.
                if (GetPromoUsed(promo.PromoCode)) return;
                try
                {
                    // The server answer is written to preferences whether true or false, so a
                    // false result is re-queried on the next launch.
                    var used = await Mvx.Resolve<IV10RestApiPromoCodeProvider>().Get(promo.PromoCode);
                    SetPromoUsed(promo.PromoCode, used);
                    if (used) return;
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex);
                }
                var timestamp = UnixTimeHelper.GetNowTime();
                string deviceTag = Build.Manufacturer + ":" + Build.Model;
                // The device tag is "Manufacturer:Model" and must match an entry exactly. The
                // current time must lie strictly between BeginDate and ExpirationDate, so a
                // timestamp equal to either bound is excluded.
                if (promo.Devices.Contains(deviceTag) && timestamp > promo.BeginDate && timestamp < promo.ExpirationDate)
                {
                    var tag = promo.Address + promo.PromoCode;
                    var fragment = PromoDialogFragment.NewInstance(promo.Name, promo.Descrition, tag, promo.PromoCode);
                    fragment.PromoNavigated += OnPromoNavigated;
                    fragment.Decline += OnPromoDecline;
                    fragment.Show(this.FragmentManager, "promo_dialog");
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
        }

        // The dialog passes the target URL as the sender's string form; navigation is pushed off
        // the UI thread.
        private void OnPromoNavigated(object sender, EventArgs e)
        {
            var url = sender.ToString();
            Task.Run(() =>
            {
                ViewModel.Page.Navigate(url);
            });
        }

        // Declining stores the code as used, which makes GetPromoUsed return true on later
        // launches.
        private void OnPromoDecline(object sender, EventArgs e)
        {
            var promoCode = sender.ToString();
            SetPromoUsed(promoCode, true);
        }

        private bool GetPromoUsed(string promoCode)
        {
            // All promo flags live in one private preferences file, keyed by promo code; an
            // unknown code reads as false.
            var preferences = GetSharedPreferences(PromoFileName, FileCreationMode.Private);
            return preferences.GetBoolean(promoCode, false);
        }

        private void SetPromoUsed(string promoCode, bool used)
        {
            var preferences = GetSharedPreferences(PromoFileName, FileCreationMode.Private);
            // Commit writes synchronously on the calling thread.
            preferences.Edit().PutBoolean(promoCode, used).Commit();
        }

        // Drawer lock calls are ignored until OnCreate has assigned Drawer; resourceId picks which
        // drawer frame is affected.
        public void UnlockDrawer(int resourceId)
        {
            if (Drawer != null)
            {
                Drawer.SetDrawerLockMode(DrawerLayout.LockModeUnlocked, FindViewById(resourceId));
            }
        }

        public void LockDrawer(int resourceId)
        {
            if (Drawer != null)
            {
                Drawer.SetDrawerLockMode(DrawerLayout.LockModeLockedClosed, FindViewById(resourceId));
            }
        }

        // Unlocks the right drawer and, if given, puts the fragment into the right frame,
        // replacing whatever it held.
        public void UnlockFeedView(Fragment fragment)
        {
            UnlockDrawer(FeedViewDrawerResourceId);
            if (fragment != null)
            {
                FragmentManager.BeginTransaction().Replace(FeedViewDrawerResourceId, fragment).Commit();
            }
        }

        // Locks the right drawer closed and removes the given fragment from it.
        public void LockFeedView(Fragment fragment)
        {
            LockDrawer(FeedViewDrawerResourceId);
            if (fragment != null)
            {
                FragmentManager.BeginTransaction().Remove(fragment).Commit();
            }
        }

        public void UnlockNavigation()
        {
            UnlockDrawer(NavigationDrawerResourceId);
        }

        public void LockNavigation()
        {
            LockDrawer(NavigationDrawerResourceId);
        }

        public void OpenRightView()
        {
            if (Drawer != null && _rightDrawerLayout != null)
            {
                Drawer.OpenDrawer(_rightDrawerLayout);
            }
        }

        public void CloseRightView()
        {
            if (Drawer != null && _rightDrawerLayout != null)
            {
                Drawer.CloseDrawer(_rightDrawerLayout);
            }
        }

        // An empty content frame means no page has been shown yet, so the app start is run to
        // populate it.
        protected override void OnResume()
        {
            Mvx.Resolve<IAppProcess>().IsActive = true;

            if (FragmentManager.FindFragmentById(Resource.Id.MainViewContentFrameLayout) == null)
            {
                Mvx.Resolve<IMvxAppStart>().Start();
            }
            base.OnResume();
        }

        protected override void OnPause()
        {
            Mvx.Resolve<IAppProcess>().IsActive = false;

            base.OnPause();
        }

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);
            // Must run after the base call so the toggle icon reflects the drawer state restored
            // from the bundle.
            _drawerToggle.SyncState();
        }

        // Login and logout items are shown according to the current page; with no page they keep
        // their inflated visibility.
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.GeneralMenu, menu);

            var logoutMenuItem = menu.FindItem(Resource.Id.GeneralMenuLogout);
            var loginMenuItem = menu.FindItem(Resource.Id.GeneralMenuLogin);

            if (ViewModel.Page != null)
            {
                logoutMenuItem.SetVisible(ViewModel.Page.IsLogged());
                loginMenuItem.SetVisible(ViewModel.Page.CanNavigateToLogin());
            }
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The toggle consumes the home button to open or close the navigation drawer.
            if (_drawerToggle.OnOptionsItemSelected(item))
            {
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        public override bool OnMenuItemSelected(int featureId, IMenuItem item)
        {
            switch (item.ItemId)
            {
                // Copies the address box text as shown, not the URI produced by EditTextUri.
                case Resource.Id.GeneralMenuCopyLink:
                    if (_addressEditText != null)
                    {
                        var clipboard = (ClipboardManager) GetSystemService(Context.ClipboardService);
                        var clip = ClipData.NewPlainText("url", _addressEditText.Text);
                        clipboard.PrimaryClip = clip;
                        Toast.MakeText(this, GetString(Resource.String.LinkCopied), ToastLength.Short).Show();
                    }
                    break;
                case Resource.Id.GeneralMenuCollection:
                    ViewModel.Page.NavigateToCollectionCommand.Execute();
                    break;
                case Resource.Id.GeneralMenuMarket:
                    ViewModel.Page.NavigateToMarketCommand.Execute();
                    break;
                case Resource.Id.GeneralMenuOpenFile:
                    var openFileView = new OpenFileView();
                    openFileView.FileSelected += OnViewFileSelected;
                    openFileView.Show(this.FragmentManager.BeginTransaction(), "open_file_view");
                    break;
                case Resource.Id.GeneralMenuLogout:
                    ViewModel.Page.LogoutRequestCommand.Execute();
                    break;
                case Resource.Id.GeneralMenuLogin:
                    ViewModel.Page.NavigateToLoginCommand.Execute();
                    break;
                case Resource.Id.GeneralMenuFeed:
                    ViewModel.Page.NavigateToFeedCommand.Execute();
                    break;
            }
            return base.OnMenuItemSelected(featureId, item);
        }

        private void OnAddressKeyPress(object sender, View.KeyEventArgs e)
        {
            e.Handled = false;
            if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
            {
                var address = EditTextUri();
                Task.Run(() =>
                {
                    ViewModel.Page.Navigate(address);
                });

                e.Handled = true;
            }
        }

        // Only the IME Go action navigates; other editor actions are left unhandled so default
        // behaviour applies.
        private void AddressEditTextOnEditorAction(object sender, TextView.EditorActionEventArgs editorActionEventArgs)
        {
            if (editorActionEventArgs.ActionId == ImeAction.Go)
            {
                editorActionEventArgs.Handled = true;
                var address = EditTextUri();
                Task.Run(() =>
                {
                    ViewModel.Page.Navigate(address);
                });
            }
            else
            {
                editorActionEventArgs.Handled = false;
            }
        }

        // The visible page fragment may veto Back first. With no page view model the activity
        // handles Back normally; otherwise the page view model steps back.
        public override void OnBackPressed()
        {
            var fragment = FragmentManager.FindFragmentById(Resource.Id.MainViewContentFrameLayout) as PageView;
            if (fragment != null)
            {
                if (!fragment.ShouldGoBack())
                    return;
            }
            if (ViewModel.Page == null)
            {
                base.OnBackPressed();
                return;
            }
            ViewModel.Page.Back();
        }

        string EditTextUri()
        {
            var url = _addressEditText.Text;
            if (!UriHelper.IsValidScheme(url))
            {
                try
                {
                    var uri = new UriBuilder(url).Uri.ToString();
                    if (uri.Contains(".com/") || uri.Contains(".ru/") || uri.EndsWith(".com") || uri.EndsWith(".ru"))
                    {
                        if (UriHelper.IsValidScheme(uri))
                        {
                            return uri;
                        }
                    }
                }
                catch (Exception)
                {
                }
                return string.Format("https://www.google.com/search?q={0}", Uri.EscapeDataString(url));
            }
            return url;
        }

        public void HideKeyboard()
        {
            // With nothing focused there is no window token to hide the keyboard from, so nothing
            // happens.
            var view = this.CurrentFocus;
            if(view != null)
            {
                var imm = (InputMethodManager) GetSystemService(Context.InputMethodService);
                imm.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.NotAlways);
            }
        }

        // Converts the path chosen in the open-file dialog to a file URI and navigates to it on a
        // worker thread.
        private void OnViewFileSelected(object sender, EventArgs e)
        {
            var selectedPath = ((OpenFileView)sender).FilePath;
            var bytes = Encoding.UTF8.GetBytes(selectedPath);
            var uri = UriHelper.FileUri(Encoding.UTF8.GetString(bytes));
            Task.Run(() =>
            {
                ViewModel.Page.Navigate(uri);
            });
        }

        // The setter returns early when the value does not change. Otherwise it marshals the UI
        // work to the UI thread, because the binding may set it from elsewhere. While loading, the
        // home button is disabled and the navigation drawer is locked.
        public bool IsLoading
        {
            get { return _isLoading; }   
            set
            {
                if (_isLoading == value) return;
                _isLoading = value;
                RunOnUiThread(() =>
                {
                    // The lambda reads the property when it runs, so if several changes are
                    // queued, each applies the latest state.
                    ActionBar.SetDisplayHomeAsUpEnabled(!IsLoading);
                    ActionBar.SetHomeButtonEnabled(!IsLoading);
                    if (_isLoading)
                    {
                        LockNavigation();
                    }
                    else
                    {
                        UnlockNavigation();
                    }
                });
            }
        }
    }
}
