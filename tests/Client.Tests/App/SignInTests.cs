/*
 * Checks sign-in and sign-out through the running app. A wrong password shows the authorization
 * error, and the right one opens the collection. With "Sign in on start" checked, a restart skips
 * the login page. Logout asks for confirmation, and then the login page shows both at once and at
 * the next start.
 */
using Client.Tests.Support;
using Portable.Localization;
using Xunit;

namespace Client.Tests.App
{
    public class SignInTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;

        public SignInTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void WrongPasswordShowsTheErrorRightOneTheCollectionAndTheAppRemembersTheUser()
        {
            using (var app = new AppRun(_server))
            {
                app.Start();
                // "Sign in on start" is checked by default, which is what lets the later restart
                // skip the login page.
                Assert.Contains("CheckBox \"Sign in on start\" (checked)", app.WaitFor("LoginViewUserNameEditText"));
                app.Login("anna", "wrong");
                // The error dialog is awaited by its title, and its text must name the
                // authorization failure.
                Assert.Contains(ErrorMessages.AtAuthorization, app.WaitFor(ErrorMessages.Title));
                app.Send("tap " + AppStrings.OkText);

                app.Login("anna", "anna-reads");
                var screen = app.WaitFor("Field Notes (sample)");
                Assert.Contains("EditText ActionBarEditText \"pelteno://collection\"", screen);
                Assert.Contains("GeneralMenuLogout", screen);

                // A second Start within the same AppRun relaunches the app, and the remembered
                // user comes back signed in without typing.
                screen = app.Start();
                Assert.DoesNotContain("LoginViewUserNameEditText", screen);
                Assert.Contains("EditText ActionBarEditText \"pelteno://collection\"", screen);
                app.WaitFor("Field Notes (sample)");
            }
        }

        [Fact]
        public void LogoutAsksFirstAndThenShowsTheLoginPageAtThisAndTheNextStart()
        {
            using (var app = new AppRun(_server))
            {
                app.StartSignedIn();
                var screen = app.Send("menu GeneralMenuLogout");
                Assert.Contains(AppStrings.LogoutConfirmationText, screen);
                // Answering No keeps the user on the collection.
                Assert.Contains("Field Notes (sample)", app.Send("tap " + AppStrings.NoText));

                app.Send("menu GeneralMenuLogout");
                app.Send("tap " + AppStrings.YesText);
                Assert.Contains("EditText ActionBarEditText \"pelteno://login\"", app.WaitFor("LoginViewUserNameEditText"));
                // After logout, a restart shows the login page again.
                Assert.Contains("LoginViewUserNameEditText", app.Start());
            }
        }
    }
}
