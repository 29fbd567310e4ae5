/*
 * Checks localization: exception codes and texts, app strings and error message keys read from the
 * resources, and UILocaleController switching the thread culture and updating registered controls
 * until they are destroyed. The locale test puts the thread's original culture back in finally, so
 * later tests run under it.
 */
using System;
using System.Globalization;
using System.Threading;
using Client.Security.Portable.Exceptions;
using LocalizationPcl;
using Portable.Localization;
using Xunit;

namespace Client.Tests.Foundation
{
    public class LocalizationTests
    {
        [Fact]
        public void ResourceStringsAndErrorTextsComeFromTheResxFiles()
        {
            var exception = new InvalidSignatureException();

            // The exception takes both its code and a readable text from the resources.
            Assert.Equal("INVALID_BUNDLE_LICENSE_OR_SIGNATURE", exception.Code);
            Assert.Equal("The bundle signature or license is invalid.", exception.Additional);
            Assert.Equal("Loading...", AppStrings.Loading);
            Assert.Equal("File not found: a.zip", string.Format(AppStrings.FileNotFoundTemplate, "a.zip"));
            Assert.Equal("AT_BUNDLE_OPENING", ErrorMessages.AtBundleOpening);
        }

        [Fact]
        public void LocaleControllerSwitchesCultureAndUpdatesRegisteredControls()
        {
            var culture = Thread.CurrentThread.CurrentUICulture;
            var control = new Control();
            try
            {
                UILocaleController.Instance.Register(control);
                UILocaleController.Instance.SetLanguage(UILocaleController.LanguageValue.Русский);

                // Setting the language changes both the UI culture and the formatting culture of
                // the current thread.
                Assert.Equal("ru-RU", Thread.CurrentThread.CurrentUICulture.Name);
                Assert.Equal("ru-RU", Thread.CurrentThread.CurrentCulture.Name);
                // Registration and the language switch together update the control twice.
                Assert.Equal(2, control.Updates);
                Assert.Equal(UILocaleController.LanguageValue.Русский, UILocaleController.LocaleToLanguage("ru-RU"));

                // Destroy raises OnDestroy; the count staying at 2 after the English switch shows
                // the destroyed control is no longer updated.
                control.Destroy();
                UILocaleController.Instance.SetLanguage(UILocaleController.LanguageValue.English);

                Assert.Equal("en-US", Thread.CurrentThread.CurrentUICulture.Name);
                Assert.Equal(2, control.Updates);
            }
            finally
            {
                UILocaleController.Instance.SetThreadCulture(Thread.CurrentThread, culture);
            }
        }

        /// <summary>
        /// A minimal ILocalizable that counts UpdateLocalizedStrings calls and raises OnDestroy
        /// when asked.
        /// </summary>
        private class Control : ILocalizable
        {
            public int Updates;

            public event EventHandler OnDestroy;

            public void UpdateLocalizedStrings()
            {
                Updates++;
            }

            public void Destroy()
            {
                OnDestroy(this, EventArgs.Empty);
            }
        }
    }
}
