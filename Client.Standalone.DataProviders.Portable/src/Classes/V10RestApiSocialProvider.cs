/*
 * Exposes the social operations of ISocialProvider by turning each one into a single call on the
 * injected IV10RestApi. Each method builds a relative path under 1.0/social and supplies an
 * anonymous object whose property names match the path's {placeholder} names. Where needed, it
 * also passes a body or filter object. Every call passes true for withToken, and each method
 * returns the api's result as the requested model type without changing it.
 */
using Client.Core.Portable.Helpers;
using Client.DataProviders.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Interfaces;
#region

using Portable.Core.Models.Social;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
#endregion

namespace Client.Standalone.DataProviders.Portable.Classes
{
    public class V10RestApiSocialProvider : ISocialProvider
    {
        /// <summary>
        /// The only collaborator; every request in this class goes through it.
        /// </summary>
        private readonly IV10RestApi _api;

        public V10RestApiSocialProvider(IV10RestApi api)
        {
            _api = api;
        }

        public string AccessToken { get; set; }

        public async Task<User> GetMe()
        {
            return await _api.Get<User>("1.0/social/users/me.json", withToken: true);
        }

        public async Task<User> GetUser(string userId)
        {
            // The property name userId in the anonymous object must match the {userId} placeholder
            // in the path exactly.
            return await _api.Get<User>("1.0/social/users/{userId}.json", new { userId }, withToken: true);
        }

        public async Task<IEnumerable<Group>> GetGroups()
        {
            // The request asks for a List but is returned as IEnumerable, so callers get the same
            // list object typed as read-only.
            return await _api.Get<List<Group>>("1.0/social/groups.json", withToken: true);
        }

        public async Task<Group> GetGroup(string groupId)
        {
            return await _api.Get<Group>("1.0/social/groups/{groupId}.json", new { groupId }, withToken: true);
        }

        public async Task<IEnumerable<User>> GetGroupUsers(string groupId)
        {
            return await _api.Get<List<User>>("1.0/social/groups/{groupId}/users.json", new { groupId }, withToken: true);
        }

        public async Task<IEnumerable<Post>> GetPosts()
        {
            return await _api.Get<List<Post>>("1.0/social/posts.json", withToken: true);
        }

        public async Task<IEnumerable<Post>> GetPostsFiltered(string uri, string groupId, DateTime updateTimeSince)
        {
            // The path has no placeholder, so the route argument is null; uri, groupId and the
            // converted updateTimeSince travel in the third argument. The DateTime is turned into
            // a timestamp with GetTimestamp from the helpers namespace.
            return await _api.Get<List<Post>>("1.0/social/posts.json", null,
                new { uri = uri, groupId = groupId, updateTimeSince = updateTimeSince.GetTimestamp() }, true);
        }

        public async Task<Post> CreatePost(string data, string contentBindingId)
        {
            // The empty anonymous object fills the route-argument slot because the path has no
            // placeholders.
            return await _api.Post<Post>("1.0/social/posts.json", new { }, new { data = data, contentBindingId = contentBindingId }, withToken: true);
        }

        public async Task DeletePost(string postId)
        {
            await _api.Delete("1.0/social/posts/{postId}.json", new { postId }, withToken: true);
        }

        public async Task<IEnumerable<PostShare>> GetPostShares(string postId)
        {
            return await _api.Get<List<PostShare>>("1.0/social/posts/{postId}/shares.json", new { postId }, withToken: true);
        }

        public async Task<PostShare> SharePostToGroup(string postId, string groupId)
        {
            return
                await _api.Post<PostShare>("1.0/social/posts/{postId}/shares.json", new { postId }, new { groupId }, withToken: true);
        }

        public async Task<PostShare> SharePostToUser(string postId, string userId)
        {
            return
                await _api.Post<PostShare>("1.0/social/posts/{postId}/shares.json", new { postId }, new { userId }, withToken: true);
        }

        public async Task DeleteShare(string postId, string shareId)
        {
            // Both postId and shareId are required to fill the two placeholders in the path.
            await _api.Delete("1.0/social/posts/{postId}/shares/{shareId}.json", new { postId, shareId }, withToken: true);
        }

        public async Task<Comment> CreatePostComment(string postId, string data)
        {
            return await _api.Post<Comment>("1.0/social/posts/{postId}/comments.json", new { postId = postId },
                new { data = data }, withToken: true);
        }

        public async Task DeletePostComment(string postId, string commentId)
        {
            await _api.Delete("1.0/social/posts/{postId}/comments/{commentId}.json", new { postId, commentId }, withToken: true);
        }

        public async Task<ContentBinding> CreateContentBinding(string uri, string type, string data)
        {
            return await _api.Post<ContentBinding>("1.0/social/content_bindings.json", new { },
                new { data = data, uri = uri, type = type }, withToken: true);
        }

        public async Task<ContentBinding> GetContentBinding(string id)
        {
            // The arguments are positional: null fills the third slot, which GetPostsFiltered uses
            // for filter values, and true is withToken.
            return await _api.Get<ContentBinding>("1.0/social/content_bindings/{id}", new { id = id }, null, true);
        }

        public async Task DeleteContentBinding(string id)
        {
            await _api.Delete("1.0/social/content_bindings/{id}.json", new { id }, withToken: true);
        }
    }
}
