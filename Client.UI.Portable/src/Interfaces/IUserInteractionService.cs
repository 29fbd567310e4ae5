/*
 * Shows plain, info and error messages, and dialogs whose answers run async callbacks supplied by
 * the caller. The second ShowDialog overload takes no callback for the no answer. Button captions
 * are null when omitted.
 */
using System;
using System.Threading.Tasks;

namespace Client.UI.Portable.Interfaces
{
    public interface IUserInteractionService
    {
        void ShowMessage(string title, string text);

        void ShowInfoMessage(string text);

        void ShowErrorMessage(string text);

        void ShowDialog(string title, string text, Func<Task> yesTask, Func<Task> noTask, string yesText = null, string noText = null);

        void ShowDialog(string title, string text, Func<Task> yesTask, string yesText = null, string noText = null);
    }
}
