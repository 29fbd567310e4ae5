/*
 * Drives the feed that a page carries against an AppHost whose host.Social is an in-memory social
 * server with Offline and RefuseWrites flags. The tests cover an HTML page, the feed page itself
 * and a PDF. Each test seeds posts there, opens a page through the host and reads its
 * FeedViewModel. It then flips the flags to check several things: merging on refresh, queuing of
 * offline posts, comments and deletions, the choice of recipients, and the link between PDF
 * highlights and posts. Errors are not thrown but collected in host.Interaction.Errors and matched
 * by message prefix.
 */
using System.Linq;
using System.Reflection;
using Client.Core.Portable.Enums;
using Client.Core.Portable.Helpers;
using Client.Core.Portable.Models;
using Client.Tests.Support;
using Client.UI.Portable.ViewModels;
using Portable.Localization;
using Xunit;

namespace Client.Tests.ViewModels
{
    public class FeedTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;

        public FeedTests(ServerFixture server)
        {
            _server = server;
        }

        /// <summary>
        /// Refresh is a private instance method, so it is found by reflection; if no such method
        /// exists, GetMethod returns null and the Invoke call throws NullReferenceException.
        /// </summary>
        private static void Refresh(FeedViewModel feed)
        {
            // what the feed's timer calls every 30 seconds
            typeof(FeedViewModel).GetMethod("Refresh", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(feed, null);
        }

        [Fact]
        public void RefreshMergesNewCommentsAndNewPosts()
        {
            using (var host = new AppHost(_server, loggedIn: true))
            {
                var page = host.WriteFile("page.html", "<p/>");
                var first = host.Social.AddPost("first", page);
                // Opening an HTML file gives an HtmlViewModel whose Feed holds the posts bound to
                // that file's address.
                var feed = ((HtmlViewModel) host.Open(page)).Feed;
                Assert.Equal("first", feed.Posts.Single().Data);

                // The comment and the second post go straight into the server, so the feed can
                // only learn of them through Refresh.
                host.Social.CreatePostComment(first.Id, "nice");
                host.Social.AddPost("second", page);
                // Two refreshes in a row must still leave each post once: the new post goes in
                // front, and the comment is merged into the existing post.
                Refresh(feed);
                Refresh(feed);
                Assert.True(feed.IsRefreshSuccess);
                Assert.Equal(new[] { "second", "first" }, feed.Posts.Select(p => p.Data));
                Assert.Equal("nice", feed.Posts[1].AllComments.Single().Data);

                // With the server offline the refresh fails quietly; the error is shown only when
                // ShowLastRefreshErrorCommand runs, starting with the AtFeedRefreshing message.
                host.Social.Offline = true;
                Refresh(feed);
                Assert.False(feed.IsRefreshSuccess);
                feed.ShowLastRefreshErrorCommand.Execute();
                Assert.StartsWith(ErrorMessages.AtFeedRefreshing, host.Interaction.Errors.Single());
            }
        }

        [Fact]
        public void WhatIsWrittenOfflineIsSentOnTheNextVisitAndOnlyThat()
        {
            using (var host = new AppHost(_server, loggedIn: true))
            {
                var page = host.WriteFile("page.html", "<p/>");
                host.Social.AddPost("from the server", page);
                var feed = ((HtmlViewModel) host.Open(page)).Feed;

                // While offline, the new post and the comment appear in the feed at once, but
                // nothing reaches the server.
                host.Social.Offline = true;
                feed.NewPostData = "written offline";
                feed.AddPostCommand.Execute();
                // Index 1 is the server's post, because the offline post was put in front of it.
                var serverPost = feed.Posts[1];
                serverPost.NewCommentData = "commented offline";
                serverPost.AddCommentCommand.Execute();
                Assert.Equal(new[] { "written offline", "from the server" }, feed.Posts.Select(p => p.Data));
                Assert.Equal("commented offline", serverPost.AllComments.Single().Data);
                Assert.Empty(host.Social.Sent);

                // a visit whose posts the server refuses keeps them for the next one
                host.Social.Offline = false;
                // This visit's sending is refused, and the queued post and comment must survive
                // it.
                host.Social.RefuseWrites = true;
                host.Open(page);
                host.Social.RefuseWrites = false;
                // With writes allowed, this opening sends the queue: the post keeps its place at
                // the top and the comment reaches the server's stored post.
                var again = ((HtmlViewModel) host.Open(page)).Feed;
                Assert.Equal(new[] { "written offline", "from the server" }, again.Posts.Select(p => p.Data));
                Assert.Equal("commented offline", host.Social.Posts[0].Comments.Single().Data);
                // A further visit sends nothing again, so Sent holds the offline post exactly once
                // and no error was reported.
                var last = ((HtmlViewModel) host.Open(page)).Feed;
                Assert.Equal(new[] { "written offline" }, host.Social.Sent);
                Assert.Empty(host.Interaction.Errors);

                // and so does a deletion: the post stays hidden until the server takes it
                host.Social.RefuseWrites = true;
                // The delete is refused, yet the post is hidden on the next opening; once writes
                // are allowed, the opening after that removes it from the server.
                last.Posts[0].DeleteCommand.Execute();
                Assert.Equal(new[] { "from the server" }, ((HtmlViewModel) host.Open(page)).Feed.Posts.Select(p => p.Data));
                host.Social.RefuseWrites = false;
                host.Open(page);
                Assert.Equal(new[] { "from the server" }, host.Social.Posts.Select(p => p.Data));
            }
        }

        [Fact]
        public void RecipientsAreAddedAndRemovedAndGetTheNewPost()
        {
            using (var host = new AppHost(_server, loggedIn: true))
            {
                // The feed page opens as a FeedViewModel, and NewPostSharing holds the recipients
                // for the next post.
                var feed = (FeedViewModel) host.Open(UriHelper.FeedUri);
                var sharing = feed.NewPostSharing;
                // the user is not among the recipients
                Assert.Equal(new[] { "Club", "Bob Writer" }, sharing.AvailableItems.Select(i => i.Name));
                // Groups come before users in the available list, so index 0 is the club and index
                // 1 the friend user.
                var club = sharing.AvailableItems[0];
                var bob = sharing.AvailableItems[1];

                // Selecting moves an item from AvailableItems to SelectedItems and removing moves
                // it back; IsShared follows whether anything is selected.
                sharing.SelectItemCommand.Execute(bob);
                Assert.Equal(new[] { bob }, sharing.SelectedItems);
                Assert.Equal(new[] { club }, sharing.AvailableItems);
                Assert.True(feed.IsShared);
                sharing.RemoveItemCommand.Execute(bob);
                Assert.Empty(sharing.SelectedItems);
                Assert.Contains(bob, sharing.AvailableItems);
                Assert.False(feed.IsShared);
                sharing.SelectItemCommand.Execute(club);
                // Clearing SelectedItems directly, without the command, also turns IsShared off.
                sharing.SelectedItems.Clear();
                Assert.False(feed.IsShared);

                sharing.SelectItemCommand.Execute(bob);
                feed.NewPostData = "for Bob";
                // After posting, the post's SharedTo reads the Available label and the recipient's
                // name, and the post becomes SelectedPost. The recipients and the text are then
                // cleared for the next post.
                feed.AddPostCommand.Execute();
                Assert.Equal(AppStrings.Available + ": Bob Writer", feed.Posts[0].SharedTo);
                Assert.Same(feed.Posts[0], feed.SelectedPost);
                Assert.Empty(sharing.SelectedItems);
                Assert.Equal(string.Empty, feed.NewPostData);
            }
        }

        [Fact]
        public void PdfHighlightsComeFromPostsAndBecomeNewPosts()
        {
            using (var host = new AppHost(_server, loggedIn: true))
            {
                var pdf = host.WriteFile("book.pdf", "%PDF");
                // The highlight travels as a base64 PdfPostBinding in the post's binding data. Its
                // RectF reads as left, top, width and height: the check below expects right 40 =
                // 10 + 30 and bottom 60 = 20 + 40.
                var binding = new PdfPostBinding { Type = "pdf", PageNumber = "3", Rect = new RectF(10, 20, 30, 40) };
                var post = host.Social.AddPost("see this", pdf, "pdf", PostBinding.ToBase64(binding));
                // This post has no pdf binding, so it is in the feed but makes no highlight, and
                // Selections holds only one item.
                host.Social.AddPost("about the whole book", pdf);
                var viewModel = (PdfViewModel) host.Open(pdf + "?page=3");
                var feed = viewModel.Feed;

                var selection = viewModel.Selections.Single();
                Assert.Equal(post.Id, selection.Id);
                Assert.Equal(3, selection.PageNumberAsInt);
                Assert.Equal(new[] { 10f, 20f, 40f, 60f }, new[] { selection.Rect.Left, selection.Rect.Top, selection.Rect.Right, selection.Rect.Bottom });

                // a tapped highlight selects its post, and a post's place turns the page
                var turned = new System.Collections.Generic.List<int>();
                viewModel.CurrentPageChanged += (s, e) => turned.Add(e.PageNumber);
                // Activating by post id selects that post in the feed and makes its highlight the
                // active one; the post's navigate command then raises CurrentPageChanged with its
                // page number.
                viewModel.ActivateSelection(post.Id);
                Assert.Equal(post.Id, feed.SelectedPost.Id);
                Assert.Same(selection, viewModel.ActiveSelection);
                feed.SelectedPost.NavigateToBindingCommand.Execute();
                Assert.Equal(new[] { 3 }, turned);

                // a new highlight becomes the place of the next post
                viewModel.NewSelection = new PdfSelectionViewModel { PageNumber = "5", IsActive = true, Rect = new RectF(1, 1, 2, 2), Type = SelectionType.Comment };
                // AcceptSelection shows the feed for writing about the new highlight, and the post
                // added next carries it as its binding.
                viewModel.AcceptSelection();
                Assert.True(feed.IsVisible);
                feed.NewPostData = "here";
                feed.AddPostCommand.Execute();
                // Page numbers are strings, sorted descending only so the comparison doesn't
                // depend on the order of Selections.
                Assert.Equal(new[] { "5", "3" }, viewModel.Selections.Select(s => s.PageNumber).OrderByDescending(n => n));
                Assert.Equal("5", feed.Posts[0].Binding.PageNumber);

                // closing the feed drops a highlight that was not posted
                var cleared = 0;
                viewModel.NewSelectionCleared += (s, e) => cleared++;
                // This highlight is accepted but never posted, so hiding the feed raises
                // NewSelectionCleared once and sets NewSelection to null.
                viewModel.NewSelection = new PdfSelectionViewModel { PageNumber = "6", Rect = new RectF(1, 1, 2, 2) };
                viewModel.AcceptSelection();
                feed.IsVisible = false;
                Assert.Equal(1, cleared);
                Assert.Null(viewModel.NewSelection);
            }
        }
    }
}
