// ReSharper disable
namespace Client.DataProviders.Portable.Interfaces
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using global::Portable.Core.Models.Social;

    /// <summary>
    /// Provider of Social entities.
    /// </summary>
    public interface ISocialProvider
    {
        /// <summary>
        /// Takes no identifier, unlike GetUser, so the implementation alone picks which user comes
        /// back.
        /// </summary>
        Task<User> GetMe();

        Task<User> GetUser(string userId);

        Task<IEnumerable<Group>> GetGroups();

        Task<Group> GetGroup(string groupId);

        Task<IEnumerable<User>> GetGroupUsers(string groupId);

        Task<IEnumerable<Post>> GetPosts();

        /// <summary>
        /// Unlike GetPosts, narrows the result by uri, group id and update time.
        /// </summary>
        Task<IEnumerable<Post>> GetPostsFiltered(string uri, string groupId, DateTime updateTimeSince);

        /// <summary>
        /// The second argument is a content binding id, the same kind of id that GetContentBinding
        /// and DeleteContentBinding take.
        /// </summary>
        Task<Post> CreatePost(string data, string contentBindingId);

        Task DeletePost(string postId);

        Task<IEnumerable<PostShare>> GetPostShares(string postId);

        Task<PostShare> SharePostToGroup(string postId, string groupId);

        Task<PostShare> SharePostToUser(string postId, string userId);

        /// <summary>
        /// A share is addressed through its post, so both ids are needed.
        /// </summary>
        Task DeleteShare(string postId, string shareId);

        Task<Comment> CreatePostComment(string postId, string data);

        /// <summary>
        /// A comment is addressed through its post, so both ids are needed.
        /// </summary>
        Task DeletePostComment(string postId, string commentId);

        Task<ContentBinding> CreateContentBinding(string uri, string type, string data);

        Task<ContentBinding> GetContentBinding(string id);

        Task DeleteContentBinding(string id);
    }
}
