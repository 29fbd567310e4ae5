// Stand-in for the dialog types of Android.Content (IDialogInterface, DialogClickEventArgs,
// DialogButtonType) and for Android.Content.PM.ConfigChanges.
using System;

namespace Android.Content
{
    public interface IDialogInterface : Android.Runtime.IJavaObject
    {
        void Cancel();

        void Dismiss();
    }

    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
        Neutral = -3
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }
}

namespace Android.Content.PM
{
    /// <summary>
    /// Only five flags; Android's ConfigChanges also has Mcc, Touchscreen, UiMode and others.
    /// </summary>
    [Flags]
    public enum ConfigChanges
    {
        Locale = 4,
        Keyboard = 16,
        KeyboardHidden = 32,
        Orientation = 128,
        ScreenSize = 1024
    }
}
