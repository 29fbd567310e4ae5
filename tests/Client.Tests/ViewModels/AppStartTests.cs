/*
 * Tests what IMvxAppStart does at launch using AppHost's recorders: the first start shows the main
 * window, later starts with the process active open the sign-in page or the collection, and the
 * update suggestion is offered once and remembered in the saved state.
 */
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Client.Core.Portable.Interfaces;
using Client.Tests.Support;
using Client.UI.Portable.Interfaces;
using Client.UI.Portable.ViewModels;
using Portable.Localization;
using Xunit;

namespace Client.Tests.ViewModels
{
    public class AppStartTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;

        public AppStartTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void TheStartShowsTheMainWindowThenTheSignInOrTheCollection()
        {
            using (var host = new AppHost(_server))
            {
                // Turning the update suggestion off keeps its dialog out of this test, as the
                // final Empty check needs.
                host.State.DontShowUpdateSuggestion = true;
                var start = Mvx.Resolve<IMvxAppStart>();
                start.Start();
                Assert.Equal(new[] { typeof(MainViewModel) }, host.ShownViewModels);

                // the main window comes to the front and starts the app again
                var main = host.Main;
                // Once the process is active, Start works on the existing main window. Signed out,
                // it opens the sign-in page; signed in, it opens the collection, leaving two tabs.
                Mvx.Resolve<IAppProcess>().IsActive = true;
                start.Start();
                Assert.IsType<LoginViewModel>(main.Page);
                host.SignIn();
                start.Start();
                Assert.IsType<CollectionViewModel>(main.Page);
                Assert.Equal(2, main.Navigation.Tabs.Count);
                Assert.Empty(host.Interaction.Dialogs);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TheUpdateSuggestionIsShownOnce(bool go)
        {
            using (var host = new AppHost(_server))
            {
                var main = host.Main;
                Mvx.Resolve<IAppProcess>().IsActive = true;
                // Two answers are queued: the first for the suggestion, the second for the
                // follow-up question, which is asked only after a no.
                host.Interaction.Answers.Enqueue(go);
                host.Interaction.Answers.Enqueue(false);
                Mvx.Resolve<IMvxAppStart>().Start();
                Mvx.Resolve<IMvxAppStart>().Start();

                // A yes opens the web page and stops there. A no leads to a second question,
                // answered no, which saves don't-show. The second Start adds no dialog because the
                // suggestion is marked shown.
                Assert.Equal(go ? new[] { AppStrings.UpdateSuggesionText } : new[] { AppStrings.UpdateSuggesionText, AppStrings.ShowSuggestionQuestion },
                    host.Interaction.Dialogs);
                Assert.Equal(go ? new[] { AppStrings.PeltenoProUrl } : new string[0], host.WebPages);
                // what the next run of the app reads
                var saved = Mvx.Resolve<IAppEnvironment>().GetState();
                Assert.True(saved.IsUpdateSuggestionShown);
                Assert.Equal(!go, saved.DontShowUpdateSuggestion);
            }
        }
    }
}
