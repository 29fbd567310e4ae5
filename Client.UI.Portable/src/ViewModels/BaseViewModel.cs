/*
 * Turns an exception into a trace entry and a localized error dialog. HandleError writes the
 * context text and the whole exception to Trace, then calls ShowError. ShowError takes the inner
 * exception's message when there is one and fills one of two templates. It then shows the text on
 * the main thread through a user-interaction service that is resolved from the container on first
 * use.
 */
using System;
using System.Diagnostics;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Client.UI.Portable.Interfaces;
using Portable.Core.Exceptions;
using Portable.Localization;

namespace Client.UI.Portable.ViewModels
{
    /// <summary>
    /// A view model that reports its errors to the user: "what was being done" and the error's code or message
    /// </summary>
    public abstract class BaseViewModel : MvxViewModel
    {
        private IUserInteractionService _userInteractionService;

        public IUserInteractionService UserInteractionService
        {
            // The service is resolved on first read instead of in a constructor, and later reads
            // reuse the cached instance.
            get { return _userInteractionService ?? (_userInteractionService = Mvx.Resolve<IUserInteractionService>()); }
        }

        public void HandleError(Exception ex, string atMessage)
        {
            Trace.TraceError("{0}: {1}", atMessage, ex);
            ShowError(ex, atMessage);
        }

        public void ShowError(Exception ex, string atMessage)
        {
            // A null exception gives an empty message. Only the first level of InnerException is
            // unwrapped; deeper inner exceptions are not reached.
            var message = ex != null ? (ex.InnerException ?? ex).Message : string.Empty;
            var coded = ex as BaseException;
            // Each Replace swaps every occurrence of its placeholder: %s becomes the context text,
            // %c the code of a BaseException, and %m the message.
            var text = coded != null
                ? ErrorMessages.TemplateAtWithCode.Replace("%s", atMessage).Replace("%c", coded.Code).Replace("%m", message)
                : ErrorMessages.TemplateAtWithMessage.Replace("%s", atMessage).Replace("%m", message);
            // The dialog goes through InvokeOnMainThread because ShowError may be reached from an
            // awaited continuation that is not on the UI thread.
            InvokeOnMainThread(() => UserInteractionService.ShowErrorMessage(text));
        }
    }
}
