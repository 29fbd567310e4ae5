// Stand-in for the device side of Android's app process (ActivityThread, Instrumentation): it
// creates the Application, starts activities (by class, or by the [IntentFilter] that an intent
// matches) and drives their lifecycle on the UI thread, keeps the task's activity stack, the shown
// dialogs and toasts, and the intents that no activity of the app takes (e.g. a web page for the
// browser). The Device host uses it to start the app, read the screen and pass on Back, the Home
// key, the home button and menu choices. Exceptions on the UI thread are kept in Errors (a device
// would end the app).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public static class ActivityThread
    {
        private static readonly List<Activity> Stack = new List<Activity>();
        private static readonly List<Dialog> ShownDialogs = new List<Dialog>();
        private static readonly List<ShownToast> ShownToasts = new List<ShownToast>();
        private static readonly List<Exception> ErrorList = new List<Exception>();
        private static Assembly _app;

        // The app: the assembly whose ResourceDesignerAttribute has IsApplication set.
        public static Assembly AppAssembly => _app ?? (_app = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && Designer(a) != null));

        internal static Type ResourceClass => AppAssembly == null ? null : AppAssembly.GetType(Designer(AppAssembly).FullName);

        public static Activity TopActivity => Stack.LastOrDefault();

        public static IReadOnlyList<Activity> Activities => Stack.ToArray();

        public static IMenu OptionsMenu => TopActivity?.OptionsMenu;

        public static PopupMenu Popup { get; internal set; }

        public static IReadOnlyList<Dialog> Dialogs
        {
            get
            {
                lock (ShownDialogs)
                {
                    return ShownDialogs.ToArray();
                }
            }
        }

        public static List<Intent> OutsideIntents { get; } = new List<Intent>();

        public static IReadOnlyList<Exception> Errors
        {
            get
            {
                lock (ErrorList)
                {
                    return ErrorList.ToArray();
                }
            }
        }

        // Creates the Application and starts the launcher activity (or the activity that takes the
        // intent). Runs on the UI thread.
        public static void Launch(Assembly app, Intent intent)
        {
            _app = app;
            // the app's personal folder (its files dir on a phone): $HOME/Documents here, made if absent
            System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal, System.Environment.SpecialFolderOption.Create);
            Android.Content.Res.Resources.Reset();
            ResourceIdManager.UpdateIdValues();
            var type = app.GetTypes().FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && !t.IsAbstract);
            var application = type == null ? new Application()
                : (Application) (type.GetConstructor(new[] {typeof(IntPtr), typeof(JniHandleOwnership)})?.Invoke(new object[] {IntPtr.Zero, JniHandleOwnership.DoNotTransfer}) ?? Activator.CreateInstance(type));
            Application.Context = application;
            application.OnCreate();
            Start(intent ?? LauncherIntent());
        }

        private static Intent LauncherIntent()
        {
            var launcher = _app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            return new Intent(Application.Context, launcher) {Action = Intent.ActionMain}.AddCategory(Intent.CategoryLauncher);
        }

        // Finishes every activity and forgets the app's state; the UI loop is left to its owner.
        public static void Shutdown()
        {
            foreach (var activity in Stack.ToArray().Reverse())
            {
                Finish(activity);
            }
            (Application.Context as Application)?.OnTerminate();
            Application.Context = null;
            lock (ShownDialogs)
            {
                ShownDialogs.Clear();
            }
            lock (ShownToasts)
            {
                ShownToasts.Clear();
            }
            lock (ErrorList)
            {
                ErrorList.Clear();
            }
            OutsideIntents.Clear();
            Popup = null;
            Android.Content.Res.Resources.Reset();
            SharedPreferences.Reset();
        }

        public static void RunOnMainSync(Action action)
        {
            if (Looper.OnMainThread)
            {
                action();
                return;
            }
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Looper.Post(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }
            if (error != null)
            {
                throw error is TargetInvocationException ? error.InnerException : error;
            }
        }

        // Waits until the UI thread has had nothing to do for quietMillis.
        public static void WaitForIdle(int quietMillis, int timeoutMillis)
        {
            var main = Looper.MainLooper;
            if (main == null || Looper.OnMainThread)
            {
                return;
            }
            var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMillis);
            DateTime? quietSince = null;
            while (DateTime.UtcNow < deadline)
            {
                if (!main.Idle)
                {
                    quietSince = null;
                }
                else if ((DateTime.UtcNow - (quietSince ?? (quietSince = DateTime.UtcNow)).Value).TotalMilliseconds >= quietMillis)
                {
                    return;
                }
                Thread.Sleep(5);
            }
        }

        // The Back key: dismisses a popup menu or cancels the top dialog, else closes an open drawer,
        // else goes to the activity.
        public static void Back()
        {
            if (Popup != null)
            {
                Popup.Dismiss();
                return;
            }
            var dialog = Dialogs.LastOrDefault();
            if (dialog != null)
            {
                if (dialog.Cancelable)
                {
                    dialog.Cancel();
                }
                return;
            }
            var top = TopActivity;
            var drawer = top == null ? null : Find<DrawerLayout>(top.Window.DecorView).FirstOrDefault(d => d.HasOpenDrawer);
            if (drawer != null)
            {
                drawer.CloseDrawers();
                return;
            }
            top?.OnBackPressed();
        }

        // The phone's Home key: the app goes to the background, its top activity paused and stopped.
        public static void Leave()
        {
            TopActivity.PerformPause();
            TopActivity.PerformStop();
        }

        // The app's icon in the launcher after Leave: its top activity is restarted and resumed; once
        // its last activity is finished, its launcher activity starts.
        public static void Return()
        {
            if (TopActivity == null)
            {
                Start(LauncherIntent());
                return;
            }
            TopActivity.PerformStart(true);
            TopActivity.PerformResume();
        }

        // The home (up) button of the action bar.
        public static bool Home()
        {
            var top = TopActivity;
            if (top?.ActionBar == null || !top.ActionBar.HomeButtonEnabled)
            {
                return false;
            }
            top.OnMenuItemSelected(0, new Android.Views.MenuItem(Android.Resource.Id.Home, null));
            return true;
        }

        // An item of the popup menu if one is shown, else of the options menu.
        public static bool SelectMenuItem(IMenuItem item)
        {
            if (Popup != null)
            {
                return Popup.PerformItemClick(item);
            }
            return TopActivity.OnMenuItemSelected(0, item);
        }

        // The toasts on screen; each is read at least once, and stays until its time is up.
        public static IReadOnlyList<Toast> ReadToasts()
        {
            lock (ShownToasts)
            {
                var shown = ShownToasts.Select(t => t.Toast).ToArray();
                ShownToasts.RemoveAll(t => DateTime.UtcNow > t.Until);
                return shown;
            }
        }

        internal static void StartActivity(Intent intent)
        {
            Looper.Post(() => Start(intent));
        }

        internal static void Report(Exception e)
        {
            lock (ErrorList)
            {
                ErrorList.Add(e);
            }
            Console.Error.WriteLine("FATAL EXCEPTION: main\n" + e);
        }

        internal static void Show(Dialog dialog)
        {
            lock (ShownDialogs)
            {
                ShownDialogs.Remove(dialog);
                ShownDialogs.Add(dialog);
            }
        }

        internal static void Hide(Dialog dialog)
        {
            lock (ShownDialogs)
            {
                ShownDialogs.Remove(dialog);
            }
        }

        internal static void Show(Toast toast)
        {
            lock (ShownToasts)
            {
                ShownToasts.Add(new ShownToast {Toast = toast, Until = DateTime.UtcNow.AddSeconds(toast.Duration == ToastLength.Long ? 3.5 : 2)});
            }
        }

        internal static void Hide(Toast toast)
        {
            lock (ShownToasts)
            {
                ShownToasts.RemoveAll(t => t.Toast == toast);
            }
        }

        internal static void Finish(Activity activity)
        {
            if (activity.IsFinishing || !Stack.Contains(activity))
            {
                return;
            }
            activity.IsFinishing = true;
            var wasTop = TopActivity == activity;
            if (activity.State == Activity.Resumed)
            {
                activity.PerformPause();
            }
            Stack.Remove(activity);
            if (wasTop && TopActivity != null && TopActivity.State != Activity.Resumed)
            {
                if (TopActivity.State == Activity.Created)
                {
                    TopActivity.PerformStart(true);
                }
                TopActivity.PerformResume();
            }
            if (activity.State == Activity.Started)
            {
                activity.PerformStop();
            }
            activity.PerformDestroy();
        }

        private static void Start(Intent intent)
        {
            var type = Resolve(intent);
            if (type == null)
            {
                OutsideIntents.Add(intent);
                return;
            }
            var previous = TopActivity;
            if (previous?.State == Activity.Resumed)
            {
                previous.PerformPause();
            }
            var activity = (Activity) Activator.CreateInstance(type);
            var attribute = type.GetCustomAttribute<ActivityAttribute>();
            activity.Attach(Application.Context);
            activity.Intent = intent;
            activity.Title = attribute?.Label == null ? type.Name : Android.Content.Res.Resources.App.Text(attribute.Label);
            Stack.Add(activity);
            activity.PerformCreate();
            if (activity.IsFinishing)
            {
                return;
            }
            activity.PerformStart(false);
            activity.PerformResume();
            if (previous != null && !previous.IsFinishing)
            {
                previous.PerformStop();
                if (previous.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
                {
                    Finish(previous);
                }
            }
        }

        // The activity class that an intent names, or the first whose [IntentFilter] takes it.
        private static Type Resolve(Intent intent)
        {
            if (intent.ComponentType != null)
            {
                return intent.ComponentType;
            }
            foreach (var type in AppAssembly.GetTypes().Where(t => typeof(Activity).IsAssignableFrom(t)))
            {
                foreach (var filter in type.GetCustomAttributes<IntentFilterAttribute>())
                {
                    var categories = intent.Categories.Count == 0 ? new[] {Intent.CategoryDefault} : intent.Categories;
                    var path = intent.Data?.Path ?? "";
                    if (filter.Actions.Contains(intent.Action)
                        && categories.All(c => filter.Categories != null && filter.Categories.Contains(c))
                        && (filter.DataScheme == null || filter.DataScheme == intent.Data?.Scheme)
                        && (filter.DataPathPattern == null || Regex.IsMatch(path, "^(?:" + filter.DataPathPattern.Replace("\\\\", "\\") + ")$")))
                    {
                        return type;
                    }
                }
            }
            return null;
        }

        private static ResourceDesignerAttribute Designer(Assembly assembly)
        {
            return assembly.GetCustomAttributes<ResourceDesignerAttribute>().FirstOrDefault(a => a.IsApplication);
        }

        private sealed class ShownToast
        {
            public Toast Toast;
            public DateTime Until;
        }

        internal static IEnumerable<T> Find<T>(View view) where T : View
        {
            if (view is T found)
            {
                yield return found;
            }
            if (view is ViewGroup group)
            {
                for (var i = 0; i < group.ChildCount; i++)
                {
                    foreach (var child in Find<T>(group.GetChildAt(i)))
                    {
                        yield return child;
                    }
                }
            }
        }
    }
}
