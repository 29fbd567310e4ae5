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
            using (var app = new AppRun(_server, firstStart: true))
            {
                var screen = app.Start();
                Assert.Contains("EditText ActionBarEditText \"pelteno://login\"", screen);
                Assert.Contains("EditText LoginViewUserNameEditText", screen);
                Assert.Contains(AppStrings.UpdateSuggesionText, screen);
                app.WaitFor("Spring reading");
                app.Send("tap Decline");

                screen = app.Send("tap " + AppStrings.UpdateSuggesionGo);
                Assert.Contains("outside: android.intent.action.VIEW " + AppStrings.PeltenoProUrl, screen);
                Assert.DoesNotContain("dialog:", screen);

                screen = app.Start();
                Assert.Contains("EditText LoginViewUserNameEditText", screen);
                Assert.DoesNotContain("dialog:", app.Send("screen"));
            }
        }
    }
}
