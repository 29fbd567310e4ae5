// Stand-in for Android's InputMethodManager (Android.Views.InputMethods): the soft keyboard, which
// here only remembers whether it is shown; and the IME action enums.
using Android.OS;

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        Unspecified = 0,
        None = 1,
        Go = 2,
        Search = 3,
        Send = 4,
        Next = 5,
        Done = 6
    }

    public enum ShowFlags
    {
        Implicit = 1,
        Forced = 2
    }

    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2
    }

    public sealed class InputMethodManager : Java.Lang.Object
    {
        internal static readonly InputMethodManager Instance = new InputMethodManager();

        private InputMethodManager()
        {
        }

        public bool IsAcceptingText { get; private set; }

        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            // The view and flags are ignored and the keyboard counts as shown at once, so this
            // always returns true; Android can decline the request and return false.
            return IsAcceptingText = true;
        }

        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            IsAcceptingText = false;
            return true;
        }
    }
}
