/*
 * Drives the running app against the shared test server to check the collection page: the groups
 * and items it lists, search filtering and closing, a refresh that picks up a rename made on the
 * server, and that items with no software key stay locked while their download ends at a forbidden
 * licence error. Each test opens its own AppRun in a using block, while the server fixture is
 * shared by the whole class.
 */
using Client.Tests.Support;
using Portable.Localization;
using Xunit;

namespace Client.Tests.App
{
    public class CollectionTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;

        public CollectionTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void CollectionShowsTheServersGroupsAndItemsSearchesAndRefreshes()
        {
            using (var app = new AppRun(_server))
            {
                var screen = app.StartSignedIn();
                // The regex ties each group heading to the first item of its grid; \s+ absorbs the
                // indentation and newlines of the screen dump between the group's TextView, its
                // NonScrollableGridView and item [0].
                Assert.Matches("TextView \"City library\"\\s+NonScrollableGridView CollectionGroupGridView\\s+\\[0\\] MvxListItemView\\s+TextView \"A Winter Garden\"", screen);
                Assert.Contains("TextView \"Tides and Harbours\"", screen);
                Assert.Matches("TextView \"University press\"\\s+NonScrollableGridView CollectionGroupGridView\\s+\\[0\\] MvxListItemView\\s+TextView \"Field Notes \\(sample\\)\"", screen);

                // Typing filters the list on the item text: only the item containing "winter"
                // remains, and the University press group disappears along with its items.
                screen = app.Send("type CollectionMenuSearchView winter");
                Assert.Contains("A Winter Garden", screen);
                Assert.DoesNotContain("Tides and Harbours", screen);
                Assert.DoesNotContain("University press", screen);
                // Closing the search view brings back the unfiltered list.
                Assert.Contains("Tides and Harbours", app.Send("close CollectionMenuSearchView"));

                // The rename is made directly in the server's store, so only a refresh can bring
                // it to the screen.
                var item = _server.Server.Store.Find("Catalog", "c2");
                item["Name"] = "Tides and Harbours, revised";
                try
                {
                    app.Send("menu CollectionMenuRefreshButton");
                    // WaitFor polls the screen until the new name appears, because the reply to
                    // the menu command may come before the reload finishes.
                    app.WaitFor("Tides and Harbours, revised");
                }
                finally
                {
                    // Restoring the name in finally leaves the shared store as the other tests
                    // expect it, even when the wait fails.
                    item["Name"] = "Tides and Harbours";
                }
            }
        }

        [Fact]
        public void ItemsOfferWhatTheLicenceAllowsAndTheSamplesDownloadStopsAtTheRefusedLicence()
        {
            using (var app = new AppRun(_server))
            {
                var screen = app.StartSignedIn();
                // the subscriptions have no software key (the licence server refuses it): their items are locked
                Assert.DoesNotContain("CollectionItemOpenMenuImageView", screen);
                Assert.DoesNotContain("\"" + "Open" + "\"", screen);
                Assert.Matches("TextView \"Per  Vik\"\\s+EnableImageView CollectionItemViewDownloadImageView", screen);

                app.Send("tap CollectionItemViewDownloadImageView");
                // The download is expected to fail with the bundle-downloading error dialog, which
                // carries the server's forbidden code.
                screen = app.WaitFor(ErrorMessages.AtBundleDownloading);
                Assert.Contains("HTTP_ERROR_FORBIDDEN", screen);
                screen = app.Send("tap " + AppStrings.OkText);
                // After the dialog is dismissed, the item still offers its download and still has
                // no open menu, so the failed download changed nothing on screen.
                Assert.Contains("EnableImageView CollectionItemViewDownloadImageView", screen);
                Assert.DoesNotContain("CollectionItemOpenMenuImageView", screen);
            }
        }
    }
}
