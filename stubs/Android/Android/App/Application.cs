// Stand-in for Android's Application (Android.App) and the manifest attributes that the app's
// classes carry (Application, Activity, IntentFilter).
using System;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        public Application()
        {
        }

        /// <summary>
        /// Both arguments are ignored in this stub; in Xamarin.Android this constructor binds the
        /// object to an existing Java instance.
        /// </summary>
        public Application(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public static Context Context { get; internal set; }

        public virtual void OnCreate()
        {
        }

        public virtual void OnTerminate()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }

        public string Theme { get; set; }

        public bool LargeHeap { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public bool MainLauncher { get; set; }

        public bool NoHistory { get; set; }

        public string Theme { get; set; }

        public ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }

        public string[] Categories { get; set; }

        public string DataHost { get; set; }

        public string DataScheme { get; set; }

        public string DataMimeType { get; set; }

        public string DataPathPattern { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1
    }
}
