using System;
using System.IO;
using Client.Device;
using Client.Tests.Support;
using Xunit;

namespace Client.Tests.App
{
    /// <summary>
    /// The app on the Device, started as a phone starts it, in a home folder of its own whose settings
    /// point at the server stand-in. Unless told otherwise, the update suggestion has been answered and
    /// the promo offer declined at an earlier start. Start again for the app's next start.
    /// </summary>
    internal sealed class AppRun : IDisposable
    {
        private readonly string _userHome = Environment.GetEnvironmentVariable("HOME");
        private readonly string _home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private bool _running;

        public AppRun(ServerFixture server, bool updateAnswered = true, bool promoDeclined = true)
        {
            Environment.SetEnvironmentVariable("HOME", _home);
            Folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
            server.WriteSettings(Folder);
            if (updateAnswered)
            {
                File.WriteAllText(Path.Combine(Folder, "state.json"), "{\"IsUpdateSuggestionShown\":true}");
            }
            if (promoDeclined)
            {
                Directory.CreateDirectory(Path.Combine(Folder, "shared_prefs"));
                File.WriteAllText(Path.Combine(Folder, "shared_prefs", "promo.xml"), "<map><boolean name=\"SPRING\" value=\"true\" /></map>");
            }
        }

        /// <summary>The app's personal folder</summary>
        public string Folder { get; private set; }

        public string Start(string openPath = null)
        {
            Stop();
            Phone.Start(openPath);
            _running = true;
            return WaitFor("== MainView");
        }

        public void Stop()
        {
            if (_running)
            {
                _running = false;
                Phone.Stop();
            }
        }

        public string Send(string command)
        {
            var screen = Phone.Send(command);
            Assert.False(screen.StartsWith("error:"), command + "\n" + screen);
            return screen;
        }

        public string WaitFor(string text, int seconds = 20)
        {
            Assert.True(Phone.WaitFor(text, seconds), "not on the screen: " + text + "\n" + Phone.Screen());
            return Phone.Screen();
        }

        public string Login(string userName, string password)
        {
            Send("type LoginViewUserNameEditText " + userName);
            Send("type LoginViewPasswordEditText " + password);
            return Send("tap \"Sign in\"");
        }

        /// <summary>Starts, signs in as anna and waits for her collection</summary>
        public string StartSignedIn()
        {
            Start();
            WaitFor("LoginViewUserNameEditText");
            Login("anna", "anna-reads");
            return WaitFor("Field Notes (sample)");
        }

        public void Dispose()
        {
            Stop();
            Environment.SetEnvironmentVariable("HOME", _userHome);
            Directory.Delete(_home, true);
        }
    }
}
