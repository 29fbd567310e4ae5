using System;
using System.Linq;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Client.Core.Portable.Exceptions;
using Client.Core.Portable.Helpers;
using Client.DataProviders.Portable.Classes.RestApi;
using Client.DataProviders.Portable.Exceptions;
using Client.DataProviders.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Interfaces;
using Client.Tests.Support;
using Xunit;

namespace Client.Tests.Rest
{
    public class SocialTests : IClassFixture<ServerFixture>
    {
        /// <summary>
        /// The page URI that bindings point at; the URI filters below match posts through it.
        /// </summary>
        private const string Page = "pelteno://catalog/c1/bundle/chapter-2.html";

        private readonly ServerFixture _server;

        public SocialTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public async Task PostsCommentsSharesAndBindingsRoundTripPerUser()
        {
            // two devices, one signed in as anna, one as clara
            using var annasDevice = new AppServices(_server).SignedIn();
            // Resolved before the second AppServices starts a fresh container, so it keeps the
            // first device's sign-in.
            var anna = Mvx.Resolve<ISocialProvider>();
            using var clarasDevice = new AppServices(_server).SignedIn("clara", "clara-reads");
            var clara = Mvx.Resolve<ISocialProvider>();

            var binding = await anna.CreateContentBinding(Page, "default", "page=2");
            var post = await anna.CreatePost("Spring comes in chapter 2.", binding.Id);
            Assert.Equal("Anna", post.Author.FirstName);
            Assert.Equal(Page, (await anna.GetContentBinding(binding.Id)).Uri);
            // A new post does not appear in the other user's feed before it is shared.
            Assert.DoesNotContain(await clara.GetPosts(), p => p.Id == post.Id);

            await anna.SharePostToUser(post.Id, "u3");
            await anna.SharePostToGroup(post.Id, "g1");
            var comment = await clara.CreatePostComment(post.Id, "Thanks!");
            // The second user can comment on the shared post but is forbidden to delete it.
            await Assert.ThrowsAsync<HttpForbiddenException>(() => clara.DeletePost(post.Id));

            var seen = (await anna.GetPosts()).Single(p => p.Id == post.Id);
            Assert.Equal(Page, seen.ContentBinding.Uri);
            Assert.Equal("Clara", seen.Comments.Single().Author.FirstName);
            // GetPostShares also lists the group share, whose UserId is null; dropping the nulls
            // leaves only the user share u3.
            Assert.Equal(new[] { "u3" }, (await anna.GetPostShares(post.Id)).Select(s => s.UserId).Where(u => u != null));

            await clara.DeletePostComment(post.Id, comment.Id);
            await anna.DeleteShare(post.Id, "u3");
            // With the user share removed, the post leaves the second user's feed again, and
            // deleting the comment empties the post's comments.
            Assert.DoesNotContain(await clara.GetPosts(), p => p.Id == post.Id);
            Assert.Empty((await anna.GetPosts()).Single(p => p.Id == post.Id).Comments);

            await anna.DeletePost(post.Id);
            await anna.DeleteContentBinding(binding.Id);
            Assert.DoesNotContain(await anna.GetPosts(), p => p.Id == post.Id);
            // A deleted binding reads as a 404.
            await Assert.ThrowsAsync<HttpNotFoundException>(() => anna.GetContentBinding(binding.Id));
            // Commenting on a deleted post is a bad request, not a 404.
            await Assert.ThrowsAsync<HttpBadRequestException>(() => anna.CreatePostComment(post.Id, "Too late"));
        }

        [Fact]
        public async Task FeedIsFilteredByUriGroupAndDate()
        {
            using (new AppServices(_server).SignedIn("boris", "boris-reads"))
            {
                var boris = Mvx.Resolve<ISocialProvider>();
                var binding = await boris.CreateContentBinding(Page, "default", "");
                var post = await boris.CreatePost("Page two.", binding.Id);
                var since = UnixTimeHelper.GetDateTime(post.LastUpdate);

                // With no URI or group filter and the initial time, the feed comes newest first:
                // the new post, then the seeded p2 and p1.
                Assert.Equal(new[] { post.Id, "p2", "p1" }, (await boris.GetPostsFiltered(null, null, UnixTimeHelper.Initial)).Select(p => p.Id));
                Assert.Equal(new[] { post.Id }, (await boris.GetPostsFiltered(Page, null, UnixTimeHelper.Initial)).Select(p => p.Id));
                // Only seeded p2 belongs to group g2.
                Assert.Equal(new[] { "p2" }, (await boris.GetPostsFiltered(null, "g2", UnixTimeHelper.Initial)).Select(p => p.Id));
                // The date filter uses the new post's own LastUpdate, so a post updated at exactly
                // that moment is included; one minute later, nothing is.
                Assert.Equal(new[] { post.Id }, (await boris.GetPostsFiltered(null, null, since)).Select(p => p.Id));
                Assert.Empty(await boris.GetPostsFiltered(null, null, since.AddMinutes(1)));

                // Deleted so the other tests' exact feeds stay unchanged.
                await boris.DeletePost(post.Id);
            }
        }

        [Fact]
        public async Task RestApiSocialProviderTakesItsTokenFromTheOAuthProvider()
        {
            using (new AppServices(_server).SignedIn("boris", "boris-reads"))
            {
                // The cast hands the OAuth2 provider over as the IOAuthAuthorizationProvider that
                // RestApiSocialProvider takes its token from.
                var social = new RestApiSocialProvider(Mvx.Resolve<IRestApi>(), (IOAuthAuthorizationProvider)Mvx.Resolve<IOAuth2Provider>());

                Assert.Equal("Holm", (await social.GetMe()).LastName);
                Assert.Equal(new[] { "u2", "u3" }, (await social.GetGroupUsers("g2")).Select(u => u.Id));
                Assert.Equal(new[] { "g1", "g2" }, (await social.GetGroups()).Select(g => g.Id));
                // The query string with & checks that the URI survives encoding, both when it is
                // bound and when it is used as a filter.
                var binding = await social.CreateContentBinding(Page + "?x=1&y=2", "default", "");
                var post = await social.CreatePost("Through the other door.", binding.Id);

                Assert.Equal(new[] { post.Id }, (await social.GetPostsFiltered(Page + "?x=1&y=2", null, DateTime.UtcNow.AddHours(-1))).Select(p => p.Id));
                // default(DateTime) as the date still returns the g1 post p1, so it places no
                // limit here.
                Assert.Equal(new[] { "p1" }, (await social.GetPostsFiltered(null, "g1", default(DateTime))).Select(p => p.Id));

                await social.DeletePost(post.Id);
                await social.DeleteContentBinding(binding.Id);
            }
        }
    }
}
