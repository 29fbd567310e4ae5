/*
 * Checks what the app shows at start. The first start puts the login page in a tab and suggests
 * the update. Putting the suggestion off asks whether to show it again and stores the answer in
 * state.json. The promo offer keeps appearing until it is declined or used on the server. The
 * AppRun flags updateAnswered and promoDeclined set up an app that has not yet answered these
 * prompts, and SpinWait polls a preferences file that the app may still be writing.
 */
using System.IO;
using Client.Tests.Support;
using Portable.Localization;
using Xunit;

namespace Client.Tests.App
{
    public class StartTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;

        public StartTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void FirstStartShowsTheLoginPageInATabAndSuggestsTheUpdateOnce()
        {
            using (var app = new AppRun(_server, updateAnswered: false))
            {
                var screen = app.Start();
                Assert.Contains("EditText ActionBarEditText \"pelteno://login\"", screen);
                Assert.Contains("EditText LoginViewUserNameEditText", screen);
                Assert.Contains(AppStrings.UpdateSuggesionText, screen);
                Assert.Contains("TextView \"" + AppStrings.LoginTitle + "\"", app.Send("home"));

                screen = app.Send("tap " + AppStrings.UpdateSuggesionGo);
                // Going to the update fires a view intent outside the app and leaves no dialog
                // behind.
                Assert.Contains("outside: android.intent.action.VIEW " + AppStrings.PeltenoProUrl, screen);
                Assert.DoesNotContain("dialog:", screen);

                // Once answered, the suggestion does not come back at the next start.
                Assert.DoesNotContain("dialog:", app.Start());
            }
        }

        [Fact]
        public void UpdateSuggestionPutOffAsksWhetherToShowItAgain()
        {
            using (var app = new AppRun(_server, updateAnswered: false))
            {
                app.Start();
                var screen = app.Send("tap \"" + AppStrings.UpdateSuggesionNo + "\"");
                Assert.Contains(AppStrings.ShowSuggestionQuestion, screen);
                Assert.DoesNotContain("dialog:", app.Send("tap " + AppStrings.NoText));
                // Answering No to the question is persisted as DontShowUpdateSuggestion in
                // state.json.
                Assert.Contains("\"DontShowUpdateSuggestion\":true", File.ReadAllText(Path.Combine(app.Folder, "state.json")));

                Assert.DoesNotContain("dialog:", app.Start());
            }
        }

        [Fact]
        public void PromoOfferIsShownUntilDeclinedOrUsed()
        {
            using (var app = new AppRun(_server, promoDeclined: false))
            {
                app.Start();
                app.WaitFor("Spring reading");
                // Cancel closes the offer without giving the Decline answer.
                app.Send("tap Cancel");
                app.Login("boris", "boris-reads");
                app.WaitFor("City library");

                // the code is used on the server by boris: the app learns it and offers it no more
                app.Start();
                app.WaitFor("City library");
                // The app writes the promo preference asynchronously, so the test waits up to ten
                // seconds for the stored true value.
                Assert.True(SpinWait(() => File.ReadAllText(Path.Combine(app.Folder, "shared_prefs", "promo.xml")).Contains("value=\"true\"")));
                Assert.DoesNotContain("Spring reading", app.Send("screen"));
            }

            using (var app = new AppRun(_server, promoDeclined: false))
            {
                app.Start();
                app.WaitFor("Spring reading");
                app.Send("tap Decline");
                // Decline alone is enough to stop the offer at the next start.
                Assert.DoesNotContain("dialog:", app.Start());
            }
        }

        /// <summary>
        /// Returns whether the condition became true within 10000 ms. SpinUntil calls the condition
        /// repeatedly, and an IOException, as when the file is missing or still being written,
        /// counts as false rather than ending the wait.
        /// </summary>
        private static bool SpinWait(System.Func<bool> condition)
        {
            return System.Threading.SpinWait.SpinUntil(() =>
            {
                try
                {
                    return condition();
                }
                catch (IOException)
                {
                    return false;
                }
            }, 10000);
        }
    }
}
