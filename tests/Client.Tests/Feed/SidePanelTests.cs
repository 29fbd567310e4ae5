/*
 * Checks the feed shown beside a PDF: posts bound to the file's URI through a content binding are
 * listed, posts sent from the panel are bound to the same URI, a post sent after drawing a note
 * leads back to the note's page and rectangle, and the panel loads posts made while the app was
 * away. A second user's REST client creates the binding and its posts, and the server store is
 * read to confirm what was saved.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Client.Tests.App;
using Client.Tests.Pdf;
using Client.Tests.Rest;
using Client.Tests.Support;
using Xunit;

namespace Client.Tests.Feed
{
    /// <summary>
    /// The feed of a PDF in the side panel, on the Device: anna reads, boris writes about the same file.
    /// </summary>
    public class SidePanelTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;

        public SidePanelTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void ThePanelShowsThePdfsPostsTakesNewOnesBoundToItLeadsToAHighlightsPageAndLoadsAgainAfterAPause()
        {
            using (var app = new AppRun(_server))
            {
                // The PDF is written next to the app folder and addressed by its absolute file
                // URI, the same URI the binding is created for.
                var uri = "file://" + Path.GetFullPath(TestPdf.Write(Path.Combine(app.Folder, "..", "book.pdf")));
                var boris = new RestClients(_server).SignedIn("boris", "boris-reads").Social;
                var binding = boris.CreateContentBinding(uri, "default", "").Result.Id;
                boris.SharePostToGroup(boris.CreatePost("Boris on the book", binding).Result.Id, "g1").Wait();
                app.StartSignedIn();
                app.Send("type ActionBarEditText " + uri);
                app.Send("enter ActionBarEditText");
                app.WaitFor("PeltenoPDFPageView");
                app.Send("menu pdfViewFeed");
                var screen = app.WaitFor("\"Boris on the book\"");
                // Exactly one feed row appears, so seed posts not bound to this PDF are left out.
                Assert.Single(Regex.Matches(screen, "ItemListFeedViewDataTextView"));

                app.Send("type FeedViewEditText Anna on the book");
                app.Send("tap FeedViewPostSendImageView");
                app.WaitFor("\"Anna on the book\"");
                var post = _server.Server.Store.Items("Posts").Single(p => (string) p["Data"] == "Anna on the book");
                // The new post carries a ContentBindingId whose binding points at the same file
                // URI.
                Assert.Equal(uri, (string) _server.Server.Store.Find("ContentBindings", (string) post["ContentBindingId"])["Uri"]);

                app.Send("menu pdfViewDrawNote");
                // The drag on page 2 gives the rectangle that later shows as 40,60,100,100 once
                // the note is confirmed.
                app.Send("drag 2 100 100 40 60");
                app.Send("menu pdfViewOkNote");
                app.Send("type FeedViewEditText Look here");
                app.Send("tap FeedViewPostSendImageView");
                app.WaitFor("\"Look here\"");
                // Before the binding is followed, the screen does not mention page 2.
                Assert.DoesNotContain("page 2", app.Send("swipe 2"));
                // Tapping the binding icon of the newest post opens its page with the note's
                // rectangle selected.
                screen = app.Send("tap FeedViewListView 0 ItemListFeedViewBindingImageView");
                Assert.Matches("PeltenoPDFPageView \"page 2, rect \\S+ 40,60,100,100 \\(selected\\)\"", screen);

                // Between leave and return another post is made, and the reopened panel has to
                // show it within 15 seconds.
                app.Send("leave");
                boris.SharePostToGroup(boris.CreatePost("Boris while anna was away", binding).Result.Id, "g1").Wait();
                app.Send("return");
                app.Send("menu pdfViewFeed");
                app.WaitFor("\"Boris while anna was away\"", 15);
            }
        }
    }
}
