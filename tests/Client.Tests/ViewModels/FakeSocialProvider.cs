/*
 * Serves as an in-memory ISocialProvider for the view model tests. Tests seed posts with the
 * public AddPost and read Posts and Sent to see what the app wrote. Every implemented call goes
 * through Answer, which throws HttpRequestException while Offline is set and otherwise runs the
 * answer at once in a completed task. Posts handed to the app are JSON copies, while comments and
 * deletions change the stored posts themselves. CreatePost needs a binding id that
 * CreateContentBinding returned earlier, because it looks the binding up in _bindings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Client.Core.Portable.Helpers;
using Client.DataProviders.Portable.Interfaces;
using Portable.Core.Models.Social;

namespace Client.Tests.ViewModels
{
    /// <summary>
    /// The social part of the server, in memory; Offline makes every call fail as a lost connection does,
    /// RefuseWrites only the writing and deleting of posts.
    /// </summary>
    public class FakeSocialProvider : ISocialProvider
    {
        /// <summary>
        /// Me is the signed-in user and the author of every post made through CreatePost; Friend is
        /// the default author of seeded posts, and GetGroupUsers returns both.
        /// </summary>
        public readonly User Me = new User { Id = "u1", FirstName = "Ann", LastName = "Reader" };
        public readonly User Friend = new User { Id = "u2", FirstName = "Bob", LastName = "Writer" };
        public readonly Group Group = new Group { Id = "g1", Name = "Club" };
        /// <summary>
        /// Posts keeps the server's posts in the order added; Sent records only the text of posts
        /// the app created through CreatePost.
        /// </summary>
        public readonly List<Post> Posts = new List<Post>();
        public readonly List<string> Sent = new List<string>();
        public bool Offline;
        public bool RefuseWrites;
        /// <summary>
        /// Bindings are keyed by uri, type and data joined, so creating the same binding twice
        /// replaces the entry instead of adding a second one.
        /// </summary>
        private readonly Dictionary<string, ContentBinding> _bindings = new Dictionary<string, ContentBinding>();
        /// <summary>
        /// One counter serves binding, post and comment ids and also offsets dates, so each later
        /// post gets a later time.
        /// </summary>
        private int _ids;

        /// <summary>
        /// The Offline check comes before the answer runs, so a failed call changes no stored
        /// state.
        /// </summary>
        private Task<T> Answer<T>(Func<T> answer)
        {
            if (Offline)
                throw new System.Net.Http.HttpRequestException("offline");
            return Task.FromResult(answer());
        }

        public Post AddPost(string data, string uri, string bindingType = "default", string bindingData = "", User author = null)
        {
            // Seeds a server post with a fresh binding that is not put in _bindings, and Friend as
            // the default author. Each call takes two counter values, e.g. binding b1 and post p2.
            return AddPost(data, new ContentBinding { Id = "b" + ++_ids, Uri = uri, Type = bindingType, Data = bindingData }, author ?? Friend);
        }

        private Post AddPost(string data, ContentBinding binding, User author)
        {
            // Date and LastUpdate are now minus 100 plus the counter, so posts stay in the past
            // yet each is later than the one before; for p2 both are now - 98.
            var post = new Post
            {
                Id = "p" + ++_ids, Author = author, Data = data, Date = UnixTimeHelper.GetNowTime() - 100 + _ids,
                LastUpdate = UnixTimeHelper.GetNowTime() - 100 + _ids, Comments = new List<Comment>(), Shares = new List<PostShare>(),
                ContentBinding = binding
            };
            Posts.Add(post);
            return post;
        }

        public Task<User> GetMe() => Answer(() => Me);
        public Task<IEnumerable<Group>> GetGroups() => Answer(() => (IEnumerable<Group>)new[] { Group });
        public Task<IEnumerable<User>> GetGroupUsers(string groupId) => Answer(() => (IEnumerable<User>)new[] { Me, Friend });
        public Task<IEnumerable<Post>> GetPosts() => Answer(() => (IEnumerable<Post>)Posts.Select(Copy).ToList());

        /// <summary>
        /// Returns copies of the posts bound to the uri whose LastUpdate is strictly after the
        /// given time; the groupId argument plays no part in the match.
        /// </summary>
        public Task<IEnumerable<Post>> GetPostsFiltered(string uri, string groupId, DateTime updateTimeSince) => Answer(() =>
            (IEnumerable<Post>)Posts.Where(p => p.ContentBinding.Uri == uri && p.LastUpdate > updateTimeSince.GetTimestamp()).Select(Copy).ToList());

        /// <summary>
        /// The returned binding's Id is the joined key, which CreatePost later receives as
        /// contentBindingId.
        /// </summary>
        public Task<ContentBinding> CreateContentBinding(string uri, string type, string data) => Answer(() =>
            _bindings[uri + type + data] = new ContentBinding { Id = uri + type + data, Uri = uri, Type = type, Data = data });

        public async Task<Post> CreatePost(string data, string contentBindingId)
        {
            // The refusal is thrown inside the Answer lambda, so Offline is checked first and
            // RefuseWrites second; either way nothing is added to Sent or Posts.
            await Answer(() => RefuseWrites ? throw new System.Net.Http.HttpRequestException("refused") : 0);
            Sent.Add(data);
            // The stored post is authored by Me and handed back as a copy; an unknown binding id
            // makes the dictionary indexer throw KeyNotFoundException.
            return Copy(AddPost(data, _bindings[contentBindingId], Me));
        }

        public Task<PostShare> SharePostToUser(string postId, string userId) => Answer(() => new PostShare { UserId = userId });
        public Task<PostShare> SharePostToGroup(string postId, string groupId) => Answer(() => new PostShare { GroupId = groupId });

        public Task<Comment> CreatePostComment(string postId, string data) => Answer(() =>
        {
            var comment = new Comment { Id = "c" + ++_ids, PostId = postId, Author = Me, Data = data, Date = UnixTimeHelper.GetNowTime() };
            // Single throws when no stored post has the id, so a comment on an unknown post fails.
            var post = Posts.Single(p => p.Id == postId);
            post.Comments.Add(comment);
            // LastUpdate becomes now plus the counter, ahead of any seeded post's time, so
            // GetPostsFiltered returns this post again after a comment.
            post.LastUpdate = UnixTimeHelper.GetNowTime() + _ids;
            return comment;
        });

        /// <summary>
        /// With RefuseWrites set the post stays; otherwise every post with the id is removed, and
        /// an unknown id removes nothing.
        /// </summary>
        public Task DeletePost(string postId) => Answer(() => RefuseWrites ? throw new System.Net.Http.HttpRequestException("refused") : Posts.RemoveAll(p => p.Id == postId));
        public Task DeletePostComment(string postId, string commentId) => Answer(() => Posts.Single(p => p.Id == postId).Comments.RemoveAll(c => c.Id == commentId));

        private static Post Copy(Post post)
        {
            // A Json.NET serialize and deserialize round trip gives a separate object graph, and
            // the copy's Delivered is set to false.
            var copy = (Post)Newtonsoft.Json.JsonConvert.DeserializeObject(Newtonsoft.Json.JsonConvert.SerializeObject(post), typeof(Post));
            copy.Delivered = false;
            return copy;
        }

        /// <summary>
        /// These members throw NotSupportedException directly rather than return a faulted task.
        /// </summary>
        public Task<User> GetUser(string userId) => throw new NotSupportedException();
        public Task<Group> GetGroup(string groupId) => throw new NotSupportedException();
        public Task<IEnumerable<PostShare>> GetPostShares(string postId) => throw new NotSupportedException();
        public Task DeleteShare(string postId, string shareId) => throw new NotSupportedException();
        public Task<ContentBinding> GetContentBinding(string id) => throw new NotSupportedException();
        public Task DeleteContentBinding(string id) => throw new NotSupportedException();
    }
}
