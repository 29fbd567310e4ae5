// Stand-in for Android's Toast (Android.Widget): a short message that the Device shows.
using Android.App;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// MakeText puts the text in a TextView with the message id; Show and Cancel pass the toast to
    /// ActivityThread.
    /// </summary>
    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public class Toast : Java.Lang.Object
    {
        private readonly Context _context;

        public Toast(Context context)
        {
            _context = context;
        }

        public ToastLength Duration { get; set; }

        public View View { get; set; }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            var view = new TextView(context) {Id = Android.Resource.Id.Message, Text = text};
            return new Toast(context) {View = view, Duration = duration};
        }

        public static Toast MakeText(Context context, int resId, ToastLength duration)
        {
            return MakeText(context, context.GetString(resId), duration);
        }

        public void SetText(string text)
        {
            ((TextView) View).Text = text;
        }

        public void Show()
        {
            ActivityThread.Show(this);
        }

        public void Cancel()
        {
            ActivityThread.Hide(this);
        }
    }
}
