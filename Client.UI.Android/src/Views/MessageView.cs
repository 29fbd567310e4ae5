/*
 * Shows a basic alert dialog with a single localized OK button. The title and message come from
 * the Title and Text properties, which must be set before the dialog is created. The button
 * handler is empty, so tapping it only dismisses.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;

namespace Client.UI.Android.Views
{
    public class MessageView : DialogFragment
    {
        public string Title { get; set; }

        public string Text { get; set; }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var builder = new AlertDialog.Builder(Activity)
                .SetTitle(Title)
                .SetMessage(Text)
                .SetPositiveButton(global::Portable.Localization.AppStrings.OkText, PositiveButtonClick);

            return builder.Create();
        }

        private void PositiveButtonClick(object sender, EventArgs e)
        {
        }
    }
}
