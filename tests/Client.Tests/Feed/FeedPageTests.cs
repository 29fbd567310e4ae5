/*
 * Drives the running app through AppRun's text commands to check the feed page: which posts each
 * seeded user sees, how recipients are picked for a new post, how comments are written and
 * deleted, and how an app link in a post is opened. Each step sends a command and then waits for
 * text in the returned screen dump. ServerPost reads the stored post back by its text, so the
 * tests check what the server saved and not only what was drawn.
 */
using System.Linq;
using Client.Tests.App;
using Client.Tests.Rest;
using Client.Tests.Support;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Client.Tests.Feed
{
    /// <summary>
    /// The feed page from the main menu, on the Device, as the users of the server stand-in's seed:
    /// anna and boris share the group "Reading circle", boris and clara the group "Editors".
    /// </summary>
    public class FeedPageTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;

        public FeedPageTests(ServerFixture server)
        {
            _server = server;
        }

        /// <summary>Starts, signs in and opens the feed page from the main menu</summary>
        internal static string OpenFeed(AppRun app, string user)
        {
            // Each wait makes sure the previous screen is up before the next command: the login is
            // sent only once its field exists, and the menu only once the collection has opened.
            app.Start();
            app.WaitFor("LoginViewUserNameEditText");
            // The password is the user name followed by -reads.
            app.Login(user, user + "-reads");
            app.WaitFor("pelteno://collection");
            app.Send("menu GeneralMenuFeed");
            return app.WaitFor("ItemListFeedViewDataTextView");
        }

        private JObject ServerPost(string data)
        {
            // Single throws when no post or more than one post has this text, so each test uses
            // post texts that are unique in the shared store.
            return _server.Server.Store.Items("Posts").Single(p => (string) p["Data"] == data);
        }

        [Fact]
        public void PostsWrittenToChosenRecipientsReachOnlyThemAndTheOthersPostsComeWithTheRefresh()
        {
            using (var app = new AppRun(_server))
            {
                // This user belongs to the first group only, so its posts appear and the other
                // group's post does not.
                var screen = OpenFeed(app, "anna");
                Assert.Contains("\"The garden chapter is the best part.\"", screen);
                Assert.Contains("\"Agreed.\"", screen);
                Assert.DoesNotContain("Proofs are due on Friday.", screen);

                app.Send("type FeedViewEditText A note for myself");
                app.Send("tap FeedViewPostSendImageView");
                app.WaitFor("\"A note for myself\"");
                // A post sent without picking recipients is stored with an empty Shares list.
                Assert.Empty(ServerPost("A note for myself")["Shares"]);

                screen = app.Send("tap FeedViewOpenSelectUserViewImageView");
                // The picker lists the group first, then the user.
                Assert.Contains("SelectUsersViewAvailableListView\n    [0] MvxListItemView\n      TextView \"Reading circle\"\n    [1] MvxListItemView\n      TextView \"Boris Holm\"", screen);
                // Tapping an available row moves it to the selected list: the first tap picks the
                // group, the user moves up to row 0, and the second tap picks the user.
                app.Send("tap SelectUsersViewAvailableListView 0");
                app.Send("tap SelectUsersViewAvailableListView 0");
                // Tapping a selected row moves it back, so the group returns to the available list
                // and only the user stays selected.
                screen = app.Send("tap SelectUsersViewSelectedListView 0");
                Assert.Contains("SelectUsersViewSelectedListView\n    [0] MvxListItemView\n      TextView \"Boris Holm\"\n", screen);
                Assert.Contains("SelectUsersViewAvailableListView\n    [0] MvxListItemView\n      TextView \"Reading circle\"\n", screen);
                // Picking the group again places it after the user, which is why the stored shares
                // come out as u2 then g1.
                app.Send("tap SelectUsersViewAvailableListView 0");
                app.Send("back");
                app.Send("type FeedViewEditText For Boris and the circle");
                app.Send("tap FeedViewPostSendImageView");
                app.WaitFor("\"For Boris and the circle\"\n          TextView \"Available: Boris Holm, Reading circle\"");
                Assert.Equal(new[] { "u2", "g1" }, ServerPost("For Boris and the circle")["Shares"].Select(s => (string) s["UserId"] ?? (string) s["GroupId"]));
            }
            // A second run signs in as a recipient and checks the same posts from that side.
            using (var app = new AppRun(_server))
            {
                var screen = OpenFeed(app, "boris");
                Assert.Contains("\"For Boris and the circle\"", screen);
                Assert.Contains("\"Proofs are due on Friday.\"", screen);
                // The first user's post without recipients is not shown to anyone else.
                Assert.DoesNotContain("A note for myself", screen);

                // A REST client with its default sign-in posts to the group while the app stays
                // open; the feed has to show it within 45 seconds with no manual refresh.
                var anna = new RestClients(_server).SignedIn().Social;
                anna.SharePostToGroup(anna.CreatePost("Written while boris reads", null).Result.Id, "g1").Wait();
                screen = app.WaitFor("Written while boris reads", 45);
                // The newer post is listed above the older one.
                Assert.True(screen.IndexOf("Written while boris reads") < screen.IndexOf("For Boris and the circle"), screen);
            }
        }

        [Fact]
        public void CommentsAreWrittenAndDeletedAndALinkInAPostOpensItsPage()
        {
            using (var app = new AppRun(_server))
            {
                OpenFeed(app, "clara");
                // Opens the comment dialog of the first feed row, which for this user is the
                // second group's post.
                var screen = app.Send("tap FeedViewListView 0 ItemListFeedViewNewCommentImageView");
                Assert.Contains("dialog:\n  TextView \"Clara Lind\"\n  TextView ItemListPostCommentDataTextView \"Proofs are due on Friday.\"", screen);
                app.Send("type PostCommentsEditText Which Friday?");
                app.Send("tap PostCommentsSendImageView");
                app.WaitFor("PostCommentsListView\n    [0] MvxListItemView\n      TextView \"Clara Lind\"\n      TextView ItemListPostCommentDataTextView \"Which Friday?\"");
                Assert.Equal("Which Friday?", (string) ServerPost("Proofs are due on Friday.")["Comments"].Single()["Data"]);

                // Deleting the only comment leaves the list with just its edit field.
                app.Send("tap PostCommentsListView 0 Delete");
                app.WaitFor("PostCommentsListView\n  EditText");
                Assert.DoesNotContain("dialog:", app.Send("back"));
                // the deletion waits in the feed's cache for the next load or refresh
                app.Send("menu GeneralMenuFeed");
                Assert.DoesNotContain("Which Friday?", app.WaitFor("ItemListFeedViewDataTextView"));
                // The server no longer holds the comment either.
                Assert.Empty(ServerPost("Proofs are due on Friday.")["Comments"]);

                // The post text contains the collection URI; the link command follows it, and the
                // collection view opens with that URI in the action bar.
                app.Send("type FeedViewEditText Mind the list pelteno://collection before Friday");
                app.Send("tap FeedViewPostSendImageView");
                app.WaitFor("\"Mind the list pelteno://collection before Friday\"");
                app.Send("link ItemListFeedViewDataTextView");
                Assert.Contains("EditText ActionBarEditText \"pelteno://collection\"", app.WaitFor("CollectionViewListView"));
            }
        }
    }
}
