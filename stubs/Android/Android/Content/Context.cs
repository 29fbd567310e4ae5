// Stand-in for Android's Context and ContextWrapper (Android.Content): the app's resources, assets,
// system services, shared preferences and the start of activities, for the one app that runs here.
using System;
using Android.App;
using Android.Content.Res;
using Android.Media;
using Android.OS;
using Android.Telephony;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string AudioService = "audio";
        public const string ClipboardService = "clipboard";
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";
        public const string TelephonyService = "phone";

        private static readonly AssetManager AssetManager = new AssetManager();
        private LayoutInflater _inflater;

        public virtual Context ApplicationContext => Application.Context ?? this;

        public virtual Resources Resources => Resources.App;

        public virtual AssetManager Assets => AssetManager;

        public virtual ContentResolver ContentResolver => ContentResolver.Instance;

        public virtual string PackageName => Resources.PackageName;

        public virtual Looper MainLooper => Looper.MainLooper;

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case LayoutInflaterService:
                    return _inflater ?? (_inflater = new LayoutInflater(this));
                case InputMethodService:
                    return InputMethodManager.Instance;
                case ClipboardService:
                    return ClipboardManager.Instance;
                case AudioService:
                    return AudioManager.Instance;
                case TelephonyService:
                    return TelephonyManager.Instance;
            }
            return null;
        }

        public string GetString(int resId)
        {
            return Resources.GetString(resId);
        }

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            // The mode is ignored here, unlike Android, where the world-readable and
            // world-writable modes throw SecurityException.
            return SharedPreferences.Get(name);
        }

        public virtual void StartActivity(Intent intent)
        {
            ActivityThread.StartActivity(intent);
        }
    }

    /// <summary>
    /// Unlike Android's ContextWrapper, which hands each call to its base context, these calls
    /// don't go through BaseContext but use the app-wide defaults of Context, and AttachBaseContext
    /// may be called again, where Android throws once a base is set.
    /// </summary>
    public class ContextWrapper : Context
    {
        public ContextWrapper()
        {
        }

        public ContextWrapper(Context context)
        {
            BaseContext = context;
        }

        public Context BaseContext { get; private set; }

        protected virtual void AttachBaseContext(Context context)
        {
            BaseContext = context;
        }

        internal void Attach(Context context)
        {
            AttachBaseContext(context);
        }
    }

    public sealed class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();

        private ContentResolver()
        {
        }
    }
}
