// Stand-in for the small Android.Views types: Window (holds the decor view that the screen shows),
// KeyEvent, InflateException and the enums that the app uses.
using System;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public enum KeyEventActions
    {
        Down = 0,
        Up = 1
    }

    public enum Keycode
    {
        Back = 4,
        Enter = 66
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 0x40000000,
        AtMost = unchecked((int) 0x80000000)
    }

    [Flags]
    public enum StatusBarVisibility
    {
        Visible = 0,
        Hidden = 1
    }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code)
        {
            Action = action;
            KeyCode = code;
        }

        public KeyEventActions Action { get; }

        public Keycode KeyCode { get; }
    }

    public class Window : Java.Lang.Object, IBinder
    {
        internal Window(Context context)
        {
            // The decor view itself gets the content id here; on Android the frame with that id
            // sits inside the decor view.
            DecorView = new FrameLayout(context) {Id = Android.Resource.Id.Content, AttachedTo = this};
        }

        public View DecorView { get; }

        public View CurrentFocus => View.Focused != null && View.Focused.Window == this ? View.Focused : null;
    }

    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message, System.Exception cause) : base(message, cause)
        {
        }
    }
}
