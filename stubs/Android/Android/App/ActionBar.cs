// Stand-in for Android's ActionBar (Android.App): title, home button state and the custom view,
// which comes from the activity's theme (see Resources.cs). A theme with NoTitleBar or
// NoActionBar in its name, or with windowNoTitle, gives no action bar.
using System.Linq;
using System.Reflection;
using Android.Content.Res;
using Android.Views;

namespace Android.App
{
    public class ActionBar : Java.Lang.Object
    {
        private readonly Activity _activity;
        private string _title;
        private bool _homeButtonEnabled;

        private ActionBar(Activity activity)
        {
            _activity = activity;
        }

        public View CustomView { get; private set; }

        public string Title
        {
            get => _title ?? _activity.Title;
            set => _title = value;
        }

        public bool IsShowing { get; private set; } = true;

        // Whether the home (up) button can be pressed: set by SetHomeButtonEnabled or SetDisplayHomeAsUpEnabled.
        public bool HomeButtonEnabled => _homeButtonEnabled || DisplayHomeAsUp;

        public bool DisplayHomeAsUp { get; private set; }

        public void SetCustomView(View view)
        {
            CustomView = view;
            if (view != null)
            {
                view.AttachedTo = _activity.Window;
            }
        }

        public void SetCustomView(int resId)
        {
            SetCustomView(_activity.LayoutInflater.Inflate(resId, null));
        }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
        {
            DisplayHomeAsUp = showHomeAsUp;
        }

        public void SetHomeButtonEnabled(bool enabled)
        {
            _homeButtonEnabled = enabled;
        }

        /// <summary>
        /// This body is empty in this stub, so the flag changes nothing; on Android it decides
        /// whether the custom view is displayed in the bar.
        /// </summary>
        public void SetDisplayShowCustomEnabled(bool showCustom)
        {
        }

        public void Show()
        {
            IsShowing = true;
        }

        public void Hide()
        {
            IsShowing = false;
        }

        internal static ActionBar ForTheme(Activity activity)
        {
            var resources = Resources.App;
            var theme = activity.GetType().GetCustomAttribute<ActivityAttribute>()?.Theme
                ?? ActivityThread.AppAssembly?.GetTypes().Select(t => t.GetCustomAttribute<ApplicationAttribute>()?.Theme).FirstOrDefault(t => t != null)
                ?? (string) resources.Manifest?.Root?.Element("application")?.Attribute(System.Xml.Linq.XName.Get("theme", View.AndroidNs));
            if (theme != null && (theme.Contains("NoTitleBar") || theme.Contains("NoActionBar") || resources.StyleItem(theme, "windowNoTitle") == "true"))
            {
                return null;
            }
            var bar = new ActionBar(activity);
            var layout = resources.StyleItem(resources.StyleItem(theme, "actionBarStyle"), "customNavigationLayout");
            if (layout != null)
            {
                bar.SetCustomView(new LayoutInflater(activity).Inflate(resources.Id(layout), null));
            }
            return bar;
        }
    }
}
