/*
 * A login fragment that inflates its layout and sets the view model's RememberMe to true on every
 * resume.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Client.UI.Portable.ViewModels;

namespace Client.UI.Android.Views
{
    public class LoginView : PageView<LoginViewModel>
    {
        #region lifecycle

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return base.OnCreateView(inflater, container, savedInstanceState, Resource.Layout.LoginView);
        }

        public override void OnResume()
        {
            // Set before base.OnResume, so any earlier value is overwritten each time the view
            // resumes.
            ViewModel.RememberMe = true;
            base.OnResume();
        }
        #endregion
    }
}
