using System.IO;
using Android.App;
using Android.Content;
using Client.Tests.Support;
using Portable.Localization;
using Xunit;

namespace Client.Tests.App
{
    public class MainWindowTests : IClassFixture<ServerFixture>
    {
        /// <summary>
        /// The drawer's frame as it appears in a screen dump; when it is present, the tabs drawer
        /// is open.
        /// </summary>
        private const string Drawer = "FrameLayout MainViewLeftDrawerFrameLayout";
        private readonly ServerFixture _server;

        public MainWindowTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void MainMenuAndAddressBarLeadTheTabElsewhere()
        {
            using (var app = new AppRun(_server))
            {
                app.StartSignedIn();
                Assert.Contains("toast: \"Link copied\"", app.Send("menu GeneralMenuCopyLink"));
                // The copied link is read back through the system clipboard service rather than
                // from the screen.
                var clipboard = (ClipboardManager) Application.Context.GetSystemService(Context.ClipboardService);
                Assert.Equal("pelteno://collection", clipboard.PrimaryClip.GetItemAt(0).Text);

                var screen = app.Send("menu GeneralMenuMarket");
                // For the market the address bar changes, and the tab shows the blank title.
                Assert.Contains("EditText ActionBarEditText \"pelteno://market\"", screen);
                Assert.Contains("TextView \"" + AppStrings.BlankTitle + "\"", screen);

                app.Send("menu GeneralMenuFeed");
                // Feed and collection load asynchronously, so the address bar is checked on the
                // screen returned once their list view or an item appears.
                Assert.Contains("EditText ActionBarEditText \"pelteno://feed\"", app.WaitFor("FeedViewListView"));

                app.Send("menu GeneralMenuCollection");
                Assert.Contains("EditText ActionBarEditText \"pelteno://collection\"", app.WaitFor("Field Notes (sample)"));

                // Typing alone does not navigate; pressing enter on the address bar does.
                app.Send("type ActionBarEditText pelteno://market");
                app.Send("enter ActionBarEditText");
                app.WaitFor("TextView \"" + AppStrings.BlankTitle + "\"");
                // The drawer then shows the checked first tab carrying the blank title.
                Assert.Contains("[0] MvxListItemView (checked)\n        TextView \"" + AppStrings.BlankTitle + "\"", app.Send("home"));
            }
        }

        [Fact]
        public void TabsDrawerSelectsAndClosesTabsAndClosingTheLastTabLeavesTheAppWhichStartsAgain()
        {
            using (var app = new AppRun(_server))
            {
                app.StartSignedIn();
                var screen = app.Send("home");
                Assert.Contains(Drawer, screen);
                Assert.Contains("[0] MvxListItemView (checked)\n        TextView \"" + AppStrings.CollectionTitle + "\"", screen);
                // Tapping the first entry selects that tab and closes the drawer.
                Assert.DoesNotContain(Drawer, app.Send("tap NavigationMenuListView 0"));

                // Back on a page with nothing kept behind it closes the only tab, and the app with it
                app.Send("menu GeneralMenuMarket");
                // Once the app has finished, the screen dump reports that no activity is left.
                Assert.Contains("(no activity: the app is closed)", app.Send("back"));

                // After return, the app shows the collection again, with its sample item.
                app.Send("return");
                app.WaitFor("Field Notes (sample)");
                app.Send("home");
                // Closing the only tab from the drawer also closes the app.
                Assert.Contains("(no activity: the app is closed)", app.Send("tap NavigationMenuListView 0 Close"));
            }
        }

        [Fact]
        public void BundleFileFromAnotherAppOpensInATabOfItsOwn()
        {
            using (var app = new AppRun(_server))
            {
                // The bundle is written one folder above the app's folder, outside the app's own
                // files, as a file handed over by another app would be.
                var path = Path.Combine(app.Folder, "..", "book.pelteno");
                File.WriteAllText(path, "PELTENO bundle");

                var screen = app.Start(path);
                // Started with the file's path, the app skips the login page.
                Assert.DoesNotContain("LoginViewUserNameEditText", screen);
                Assert.Contains("EditText ActionBarEditText \"file://", app.WaitFor(ErrorMessages.AtContentOpening));
                app.Send("back");
                // After back, the tab keeps the content title, and the next check shows that no
                // second tab exists.
                Assert.Contains("[0] MvxListItemView (checked)\n        TextView \"" + AppStrings.Content + "\"", app.Send("home"));
                Assert.DoesNotContain("[1]", app.Send("screen"));

                app.StartSignedIn();
                // When the app is already signed in, opening the same file adds a tab whose
                // address ends in the file name; two presses of back then return to the
                // collection.
                app.Send("open " + path);
                Assert.Contains("book.pelteno\"", app.WaitFor(ErrorMessages.AtContentOpening));
                app.Send("back");
                app.Send("back");
                Assert.Contains("EditText ActionBarEditText \"pelteno://collection\"", app.WaitFor("CollectionViewListView"));
            }
        }
    }
}
