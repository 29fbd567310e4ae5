// Stand-in for Android's Activity (Android.App): a screen with its window (decor view), action bar,
// fragments and options menu. ActivityThread drives its lifecycle (OnCreate, OnStart,
// OnPostCreate, OnResume, OnPause, OnStop, OnDestroy) as Android does when it is started, covered,
// uncovered or finished; the options menu is made after OnResume and on InvalidateOptionsMenu.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Activity : ContextWrapper
    {
        internal const int Destroyed = -1;
        internal const int Created = 1;
        internal const int Started = 2;
        internal const int Resumed = 3;
        private Window _window;
        private FragmentManager _fragmentManager;
        private ActionBar _actionBar;
        private bool _actionBarMade;
        private bool _menuPending;

        public Activity()
        {
        }

        /// <summary>
        /// Both arguments are ignored in this stub; in Xamarin.Android this constructor wraps an
        /// existing Java object handle.
        /// </summary>
        protected Activity(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public Intent Intent { get; set; }

        public string Title { get; set; }

        public Application Application => (Application) Android.App.Application.Context;

        public bool IsFinishing { get; internal set; }

        public Window Window => _window ?? (_window = new Window(this));

        public FragmentManager FragmentManager => _fragmentManager ?? (_fragmentManager = new FragmentManager(this));

        public MenuInflater MenuInflater => new MenuInflater(this);

        public LayoutInflater LayoutInflater => (LayoutInflater) GetSystemService(LayoutInflaterService);

        public View CurrentFocus => Window.CurrentFocus;

        public ActionBar ActionBar
        {
            get
            {
                if (!_actionBarMade)
                {
                    _actionBarMade = true;
                    _actionBar = ActionBar.ForTheme(this);
                }
                return _actionBar;
            }
        }

        internal int State { get; private set; }

        internal IMenu OptionsMenu { get; private set; }

        public virtual void SetContentView(int layoutResID)
        {
            // Content goes straight into the decor view and replaces all its children; Android
            // places it inside the decor view's content frame (android:id/content) instead.
            var content = (ViewGroup) Window.DecorView;
            content.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, content);
        }

        public virtual void SetContentView(View view)
        {
            var content = (ViewGroup) Window.DecorView;
            content.RemoveAllViews();
            content.AddView(view);
        }

        public View FindViewById(int id)
        {
            return Window.DecorView.FindViewById(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T) FindViewById(id);
        }

        public void RunOnUiThread(Action action)
        {
            if (Looper.OnMainThread)
            {
                action();
            }
            else
            {
                Looper.Post(action);
            }
        }

        public virtual void InvalidateOptionsMenu()
        {
            if (_menuPending)
            {
                return;
            }
            _menuPending = true;
            Looper.Post(() =>
            {
                _menuPending = false;
                if (State >= Created)
                {
                    var menu = new MenuBuilder();
                    OnCreateOptionsMenu(menu);
                    FragmentManager.DispatchCreateOptionsMenu(menu, MenuInflater);
                    OnPrepareOptionsMenu(menu);
                    OptionsMenu = menu;
                }
            });
        }

        public virtual void Finish()
        {
            RunOnUiThread(() => ActivityThread.Finish(this));
        }

        /// <summary>
        /// Finishes at once; Android's Activity first pops the fragment back stack and finishes
        /// only when that stack is empty.
        /// </summary>
        public virtual void OnBackPressed()
        {
            Finish();
        }

        public virtual bool OnCreateOptionsMenu(IMenu menu)
        {
            return true;
        }

        public virtual bool OnPrepareOptionsMenu(IMenu menu)
        {
            return true;
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }

        public virtual bool OnMenuItemSelected(int featureId, IMenuItem item)
        {
            return OnOptionsItemSelected(item) || FragmentManager.DispatchOptionsItemSelected(item);
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnPostCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPostResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        internal void PerformCreate()
        {
            State = Created;
            // Saved state is always null here, because this stub never saves or restores it;
            // Android passes the saved Bundle when it recreates an activity.
            OnCreate(null);
        }

        internal void PerformStart(bool restart)
        {
            // As on Android, transactions committed before the start run now.
            FragmentManager.ExecutePendingTransactions();
            if (restart)
            {
                OnRestart();
            }
            State = Started;
            OnStart();
            FragmentManager.MoveAll(Started);
            if (!restart)
            {
                // Null saved state again, for the same reason; Android passes the same Bundle that
                // OnCreate received.
                OnPostCreate(null);
            }
        }

        internal void PerformResume()
        {
            State = Resumed;
            OnResume();
            FragmentManager.MoveAll(Resumed);
            OnPostResume();
            InvalidateOptionsMenu();
        }

        internal void PerformPause()
        {
            FragmentManager.MoveAll(Started);
            State = Started;
            OnPause();
        }

        internal void PerformStop()
        {
            FragmentManager.MoveAll(Created);
            State = Created;
            OnStop();
        }

        internal void PerformDestroy()
        {
            FragmentManager.MoveAll(0);
            State = Destroyed;
            OnDestroy();
        }

        internal void PerformNewIntent(Intent intent)
        {
            OnNewIntent(intent);
        }
    }
}
