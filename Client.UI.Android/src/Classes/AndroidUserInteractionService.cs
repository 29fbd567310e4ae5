/*
 * Shows information, error and yes/no confirmation dialogs as dialog fragments on the activity
 * that is on top at the moment of each call. That activity comes from the injected tracker, not
 * from construction. Info and error messages go through ShowMessage with a fixed title. The short
 * ShowDialog overload forwards to the full one with no "no" task. Each dialog is shown through a
 * fresh fragment transaction, under the tag held in MessageTag or ConfirmationTag.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Cirrious.CrossCore.Droid.Platform;
using Client.UI.Android.Views;
using Client.UI.Portable.Interfaces;
using Portable.Localization;

namespace Client.UI.Android.Classes
{
    public class AndroidUserInteractionService : IUserInteractionService
    {
        private readonly IMvxAndroidCurrentTopActivity _currentTopActivity;
        public string MessageTag = "MessageView";
        public string ConfirmationTag = "ConfirmationView";

        public AndroidUserInteractionService(IMvxAndroidCurrentTopActivity currentTopActivity)
        {
            _currentTopActivity = currentTopActivity;
        }

        public void ShowInfoMessage(string text)
        {
            ShowMessage(AppStrings.InformationTitle, text);
        }

        public void ShowErrorMessage(string text)
        {
            ShowMessage(ErrorMessages.Title, text);
        }

        public void ShowMessage(string title, string text)
        {
            var messageView = new MessageView
            {
                Title = title,
                Text = text
            };

            // Any exception while reaching the activity or showing the fragment, for example when
            // no activity is on top, is only written to trace. The caller gets no error, and the
            // message simply does not appear.
            try
            {
                messageView.Show(_currentTopActivity.Activity.FragmentManager.BeginTransaction(), MessageTag);
            }
            catch (Exception exception)
            {
                Trace.WriteLine(exception.Message);
            }
        }

        public void ShowDialog(string title, string text, Func<Task> yesTask, Func<Task> noTask, string yesText = null, string noText = null)
        {
            var alertDialogView = new ConfirmationView
            {
                YesTask = yesTask,
                NoTask = noTask,
                Title = title,
                Text = text,
                YesText = yesText,
                NoText = noText
            };
            try
            {
                alertDialogView.Show(_currentTopActivity.Activity.FragmentManager.BeginTransaction(), ConfirmationTag);
            }
            catch (Exception exception)
            {
                Trace.WriteLine(exception.Message);
            }
        }

        public void ShowDialog(string title, string text, Func<Task> yesTask, string yesText = null, string noText = null)
        {
            ShowDialog(title, text, yesTask, null, yesText, noText);
        }
    }
}
