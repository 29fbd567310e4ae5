// Stand-in for Android's Intent and its flags (Android.Content): what to start, with its data and extras.
using System;
using System.Collections.Generic;
using Android.OS;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        NoHistory = 0x40000000,
        SingleTop = 0x20000000,
        NewTask = 0x10000000,
        ClearTop = 0x04000000,
        ClearTask = 0x00008000
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
        }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        public string DataString => Data?.ToString();

        /// <summary>
        /// A list here, so adding the same category twice keeps both, where Android keeps
        /// categories as a set.
        /// </summary>
        public ICollection<string> Categories { get; } = new List<string>();

        public ActivityFlags Flags { get; set; }

        /// <summary>
        /// Extras returns the intent's own bundle, so changing it changes the intent, whereas
        /// Android's getExtras gives a copy.
        /// </summary>
        public Bundle Extras { get; private set; }

        // The activity class that the intent names, or null for one that a filter must match.
        public Type ComponentType { get; private set; }

        public Intent SetClass(Context packageContext, Type type)
        {
            ComponentType = type;
            return this;
        }

        public Intent AddCategory(string category)
        {
            Categories.Add(category);
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            (Extras ?? (Extras = new Bundle())).PutString(name, value);
            return this;
        }

        public Intent PutExtra(string name, int value)
        {
            (Extras ?? (Extras = new Bundle())).PutInt(name, value);
            return this;
        }

        public string GetStringExtra(string name)
        {
            return Extras?.GetString(name);
        }

        public override string ToString()
        {
            return "Intent { " + (Action != null ? "act=" + Action + " " : "") + (Data != null ? "dat=" + Data + " " : "") + (ComponentType != null ? "cmp=" + ComponentType.Name + " " : "") + "}";
        }
    }
}
