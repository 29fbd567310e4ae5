/*
 * Shows an alert with Title and Text and two buttons, labelled Yes and No from the localized
 * strings unless YesText or NoText is set; each button runs its own optional task.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Portable.Localization;

namespace Client.UI.Android.Views
{
    /// <summary>
    /// A question with Yes and No; the task of the chosen answer runs
    /// </summary>
    public class ConfirmationView : DialogFragment
    {
        public string Title { get; set; }

        public string Text { get; set; }

        public string YesText { get; set; }

        public string NoText { get; set; }

        public Func<Task> YesTask { get; set; }

        public Func<Task> NoTask { get; set; }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // The properties are read only here, so they must be set before the dialog is created.
            var builder = new AlertDialog.Builder(Activity)
                .SetTitle(Title)
                .SetMessage(Text)
                .SetPositiveButton(YesText ?? AppStrings.YesText, (sender, e) => Run(YesTask))
                .SetNegativeButton(NoText ?? AppStrings.NoText, (sender, e) => Run(NoTask));

            return builder.Create();
        }

        /// <summary>
        /// A null task does nothing, so the button only closes the dialog; the click handler
        /// returns without waiting for the task.
        /// </summary>
        private static async void Run(Func<Task> task)
        {
            if (task != null)
            {
                await task();
            }
        }
    }
}
