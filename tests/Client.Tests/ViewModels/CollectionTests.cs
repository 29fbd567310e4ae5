/*
 * Tests the collection screen and the cache-to-view-model converter, each test running an AppHost
 * on the shared ServerFixture as the app. The first test opens the collection through the host and
 * checks the groups and items it loads. It then filters them by title and clears the filter, and
 * checks which reopenings reuse the loaded item objects and which load new ones. The second test
 * builds cache entities by hand and passes them straight to CollectionGroupFromCacheConverter. It
 * checks the flags and commands each item gets from its lease and bundle.
 */
using System.Linq;
using Client.Core.Portable.Helpers;
using Client.Core.Android.Classes.Cache.Database.Entities;
using Client.Tests.Support;
using Client.UI.Portable.Classes;
using Client.UI.Portable.ViewModels;
using Xunit;

namespace Client.Tests.ViewModels
{
    /// <summary>
    /// xUnit's IClassFixture gives every test of the class the same ServerFixture; each test builds
    /// its own AppHost on it and disposes it in its using block.
    /// </summary>
    public class CollectionTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;

        public CollectionTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void TheCollectionIsKeptBetweenVisitsAndSearchedByTitle()
        {
            using (var host = new AppHost(_server, loggedIn: true))
            {
                var collection = host.Loaded((CollectionViewModel) host.Open(UriHelper.CollectionUri));
                // The fixture's data yields two subscription groups, compared by name and in this
                // order.
                Assert.Equal(new[] { "City library", "University press" }, collection.Groups.Select(g => g.Subscription.Name));
                Assert.Equal("Ida M. Sand", collection.Groups[0].ContentItems[0].AuthorsJoined);
                // The search term is in upper case, so finding "Tides and Harbours" shows the
                // title match ignores case; the result is one group with one item.
                collection.Search("TIDES");
                Assert.Equal("Tides and Harbours", collection.Groups.Single().ContentItems.Single().Title);
                // An empty search brings back all three items across both groups.
                collection.Search("");
                Assert.Equal(3, collection.Groups.Sum(g => g.ContentItems.Count));

                // the same items on the next visit; a refresh, or another user, loads them again
                var again = host.Loaded((CollectionViewModel) host.Open(UriHelper.CollectionUri));
                var first = collection.Groups[0].ContentItems[0];
                // Assert.Same compares references, so reopening the page must hand back the very
                // item objects loaded on the first visit.
                Assert.Same(first, again.Groups[0].ContentItems[0]);
                // After the refresh command the same view model is loaded again, and its first
                // item must be a new object.
                again.RefreshCommand.Execute();
                var refreshed = host.Loaded(again).Groups[0].ContentItems[0];
                Assert.NotSame(first, refreshed);
                // Changing the current user name makes the next opening load its items anew, not
                // reuse the refreshed ones.
                host.State.CurrentUserName = "another";
                Assert.NotSame(refreshed, host.Loaded((CollectionViewModel) host.Open(UriHelper.CollectionUri)).Groups[0].ContentItems[0]);
            }
        }

        [Fact]
        public void CachedItemsShowWhetherTheyAreBoundDownloadedOrLocked()
        {
            using (new AppHost(_server))
            {
                // The subscription's SoftwareKeyId matches the first lease's KeySN and its
                // bundle's DeviceSn but not the second lease's "OTHER"; that difference is what
                // separates the two items.
                var subscription = new DbSubscription { Id = "s1", Name = "Classics", SoftwareKeyId = "KEY" };
                var items = new[]
                {
                    new DbContentItem { Id = "1", Title = "Bound here", AuthorsJson = "[\"A\",\"B\"]", Subscription = subscription,
                        Lease = new DbLease { Id = "l1", KeySN = "KEY" }, Bundle = new DbBundle { DeviceSn = "KEY", LocalPath = "bundles/1" } },
                    new DbContentItem { Id = "2", Title = "Bound elsewhere", Subscription = subscription,
                        Lease = new DbLease { Id = "l2", KeySN = "OTHER" }, Bundle = new DbBundle() }
                };

                // The converter takes the subscription and its items directly, with no server
                // call, and returns one group view model.
                var group = new CollectionGroupFromCacheConverter().ToViewModel(subscription, items);
                Assert.Equal("Classics", group.Subscription.Name);
                var here = group.ContentItems[0];
                var elsewhere = group.ContentItems[1];
                // AuthorsJson ["A","B"] comes out as "A,B" in AuthorsJoined, and DeviceSn carries
                // the key serial.
                Assert.Equal(new object[] { "s1", "l1", "KEY", "A,B" }, new object[] { here.SubscriptionId, here.LeaseId, here.DeviceSn, here.AuthorsJoined });
                // An item whose lease key matches and whose bundle has a local path counts as
                // downloaded and bound, and it can be opened and deleted.
                Assert.True(here.IsDownloaded && here.IsBound && here.IsCanOpen && here.DeleteCommand.CanExecute(null));
                // An item leased to another key, with an empty bundle, can't be opened, downloaded
                // or bound from this device.
                Assert.False(elsewhere.IsDownloaded || elsewhere.IsCanOpen || elsewhere.IsCanDownload || elsewhere.BindCommand.CanExecute(null));

                // the item's menu follows its state
                var refreshed = 0;
                here.DeleteCommand.CanExecuteChanged += (s, e) => refreshed++;
                // Setting IsBound raises CanExecuteChanged on DeleteCommand exactly once, so
                // anything bound to the command asks CanExecute again.
                here.IsBound = false;
                Assert.Equal(1, refreshed);
            }
        }
    }
}
