// Stand-in for Android's Fragment (Android.App): a piece of an activity with its own view and
// lifecycle, which its FragmentManager runs: OnAttach, OnCreate, OnCreateView (the view goes into
// the container of its id), OnViewCreated, OnActivityCreated, OnStart, OnResume, and back down
// through OnPause, OnStop, OnDestroyView, OnDestroy and OnDetach when removed.
using System;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public class Fragment : Java.Lang.Object
    {
        private bool _hasOptionsMenu;

        public Fragment()
        {
        }

        public Activity Activity { get; internal set; }

        public FragmentManager FragmentManager { get; internal set; }

        public Bundle Arguments { get; set; }

        public View View { get; internal set; }

        public int Id { get; internal set; }

        public string Tag { get; internal set; }

        public bool IsAdded => FragmentManager != null && State > 0;

        public bool IsVisible => IsAdded && View != null && View.Visibility == ViewStates.Visible;

        public bool IsResumed => State == Activity.Resumed;

        public bool RetainInstance { get; set; }

        public bool HasOptionsMenu
        {
            get => _hasOptionsMenu;
            set
            {
                _hasOptionsMenu = value;
                Activity?.InvalidateOptionsMenu();
            }
        }

        public Fragment TargetFragment { get; private set; }

        public int TargetRequestCode { get; private set; }

        public Resources Resources => Resources.App;

        internal int State { get; set; }

        // Fragment.Instantiate takes the Java-style name: the namespace in lower case and the class name.
        public static Fragment Instantiate(Context context, string fname)
        {
            return Instantiate(context, fname, null);
        }

        public static Fragment Instantiate(Context context, string fname, Bundle args)
        {
            // A name that matches no Fragment type throws InvalidOperationException here, where
            // Android throws Fragment.InstantiationException.
            var type = FindType(fname) ?? throw new InvalidOperationException("Unable to instantiate fragment " + fname + ": make sure class name exists");
            var fragment = (Fragment) Activator.CreateInstance(type);
            fragment.Arguments = args;
            return fragment;
        }

        public void SetHasOptionsMenu(bool hasMenu)
        {
            HasOptionsMenu = hasMenu;
        }

        public void SetTargetFragment(Fragment fragment, int requestCode)
        {
            TargetFragment = fragment;
            TargetRequestCode = requestCode;
        }

        public string GetString(int resId)
        {
            return Resources.GetString(resId);
        }

        /// <summary>
        /// The lifecycle methods here have empty bodies, and an override that skips the base call
        /// goes unnoticed, unlike Android, which throws SuperNotCalledException when super is not
        /// called.
        /// </summary>
        public virtual void OnAttach(Activity activity)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnDetach()
        {
        }

        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
        }

        public virtual void OnPrepareOptionsMenu(IMenu menu)
        {
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }

        public virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        // Makes the fragment's view; returns the view that goes into the container.
        internal virtual View PerformCreateView(LayoutInflater inflater, ViewGroup container)
        {
            View = OnCreateView(inflater, container, null);
            return View;
        }

        private static Type FindType(string fname)
        {
            return AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a =>
            {
                try
                {
                    return a.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    return e.Types.Where(t => t != null).ToArray();
                }
            }).FirstOrDefault(t => typeof(Fragment).IsAssignableFrom(t) && (t.FullName == fname || (t.Namespace ?? "").ToLowerInvariant() + "." + t.Name == fname));
        }
    }
}
