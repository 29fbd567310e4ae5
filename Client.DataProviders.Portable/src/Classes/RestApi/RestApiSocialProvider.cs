/*
 * Wraps a REST API's social endpoints (users, groups, posts, shares, comments and content
 * bindings) behind ISocialProvider. Every method follows the same sequence: it awaits an access
 * token from _oauth, builds a relative URL with _api.Url, and then issues a Get, Post or Delete
 * through _api. Each URL is a template whose brace placeholders match the property names of the
 * anonymous object passed with it. The token is requested on every call rather than held between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.DataProviders.Portable.Interfaces;
using Client.Core.Portable.Interfaces;
using System.Net.Http;
using System.Net.Http.Headers;
using Client.Core.Portable.Classes;
using Client.Core.Portable.Helpers;
using Client.Core.Portable;

namespace Client.DataProviders.Portable.Classes.RestApi
{
	/// <summary>
	/// Holds no request state of its own, so the two injected collaborators decide how URLs are
	/// resolved, sent and authorized.
	/// </summary>
	public class RestApiSocialProvider : ISocialProvider
	{
		/// <summary>
		/// Builds URLs from templates and performs the HTTP calls; every request goes through it.
		/// </summary>
		readonly IRestApi _api;
		/// <summary>
		/// Supplies the token that each method embeds as the access_token query parameter.
		/// </summary>
		readonly IOAuthAuthorizationProvider _oauth;

		public RestApiSocialProvider (IRestApi api, IOAuthAuthorizationProvider oauth)
		{
			_api = api;
			_oauth = oauth;
		}

		public string AccessToken { get; set; }

		/// <summary>
		/// Unlike GetUser, the path carries no id, so which user comes back depends on the token
		/// alone.
		/// </summary>
		public async Task<global::Portable.Core.Models.Social.User> GetMe()
		{
			var accessToken = await _oauth.GetAccessToken ();
			return await _api.Get<global::Portable.Core.Models.Social.User> (_api.Url ("1.0/social/users/me.json?access_token={accessToken}", new { accessToken }));
		}

		public async Task<global::Portable.Core.Models.Social.User> GetUser(string userId)
		{
			var accessToken = await _oauth.GetAccessToken ();
			return await _api.Get<global::Portable.Core.Models.Social.User> (_api.Url ("1.0/social/users/{userId}.json?access_token={accessToken}", new { userId, accessToken }));
		}

		public async Task<IEnumerable<global::Portable.Core.Models.Social.Group>> GetGroups()
		{
			var accessToken = await _oauth.GetAccessToken ();
			// The collection endpoints are read as List<T> and handed back as IEnumerable<T>.
			return await _api.Get<List<global::Portable.Core.Models.Social.Group>> (_api.Url ("1.0/social/groups.json?access_token={accessToken}", new { accessToken }));
		}

		public async Task<global::Portable.Core.Models.Social.Group> GetGroup(string groupId)
		{
			var accessToken = await _oauth.GetAccessToken ();
			return await _api.Get<global::Portable.Core.Models.Social.Group> (_api.Url ("1.0/social/groups/{groupId}.json?access_token={accessToken}", new { groupId, accessToken }));
		}

		public async Task<IEnumerable<global::Portable.Core.Models.Social.User>> GetGroupUsers(string groupId)
		{
			var accessToken = await _oauth.GetAccessToken ();
			return await _api.Get<List<global::Portable.Core.Models.Social.User>> (_api.Url ("1.0/social/groups/{groupId}/users.json?access_token={accessToken}", new { groupId, accessToken }));
		}

		public async Task<IEnumerable<global::Portable.Core.Models.Social.Post>> GetPosts()
		{
			var accessToken = await _oauth.GetAccessToken ();
			return await _api.Get<List<global::Portable.Core.Models.Social.Post>> (_api.Url ("1.0/social/posts.json?access_token={accessToken}", new { accessToken }));
		}

		/// <summary>
		/// Every filter is optional; only the filters actually given become query parameters, so
		/// calling with no arguments requests the same URL as GetPosts.
		/// </summary>
		public async Task<IEnumerable<global::Portable.Core.Models.Social.Post>> GetPostsFiltered(string uri = null, string groupId = null, DateTime updateTimeSince = default(DateTime))
		{
			// Each parameter appends its own trailing '&', so the template ends with one whether
			// or not any filter is added.
			string requestUri = "1.0/social/posts.json?access_token={accessToken}&";
			string encodedUri = "";
			long timestamp = 0;

			if (uri != null) {
				// The uri value is itself a URI, so it is escaped here before it is placed in the
				// query string.
				encodedUri = Uri.EscapeDataString(uri);
				requestUri += "uri={encodedUri}&";
			}
			if (groupId != null) {
				requestUri += "group_id={groupId}&";
			}
			// default(DateTime) is the "no filter" marker, so a caller cannot ask for posts
			// updated since DateTime.MinValue.
			if (updateTimeSince != default(DateTime)) {
				timestamp = UnixTimeHelper.GetTimestamp (updateTimeSince);
				requestUri += "last_update_from={timestamp}&";
			}

			// For example, with only groupId "g1" the template becomes
			// "1.0/social/posts.json?access_token={accessToken}&group_id={groupId}&", and trimming
			// drops the last '&'.
			requestUri = requestUri.TrimEnd('&');
			var accessToken = await _oauth.GetAccessToken ();
			// All four values are always passed, even ones whose placeholder was not added; unused
			// ones keep their empty or zero defaults.
			return await _api.Get<List<global::Portable.Core.Models.Social.Post>> (_api.Url (requestUri, new { encodedUri, groupId, timestamp, accessToken }));
		}

		public async Task<global::Portable.Core.Models.Social.Post> CreatePost(string data, string contentBindingId = null)
		{
			// The post body travels as the request content, not in the URL; contentBindingId may
			// be left null.
			var content = new 
			{
				data = data,
				contentBindingId = contentBindingId
			};
			var accessToken = await _oauth.GetAccessToken ();
			return await _api.Post<global::Portable.Core.Models.Social.Post> (_api.Url ("1.0/social/posts.json?access_token={accessToken}", new { accessToken }), content);
		}

		public async Task DeletePost(string postId)
		{
			var accessToken = await _oauth.GetAccessToken ();
			await _api.Delete (_api.Url ("1.0/social/posts/{postId}.json?access_token={accessToken}", new { postId, accessToken }));
		}


		public async Task<IEnumerable<global::Portable.Core.Models.Social.PostShare>> GetPostShares(string postId)
		{
			var accessToken = await _oauth.GetAccessToken ();
			return await _api.Get<List<global::Portable.Core.Models.Social.PostShare>> (_api.Url ("1.0/social/posts/{postId}/shares.json?access_token={accessToken}", new { postId, accessToken }));
		}

		/// <summary>
		/// Posts to the same shares URL as SharePostToUser; only the body key (groupId here)
		/// selects the target.
		/// </summary>
		public async Task<global::Portable.Core.Models.Social.PostShare> SharePostToGroup(string postId, string groupId)
		{
			var content = new 
			{
				groupId = groupId
			};
			var accessToken = await _oauth.GetAccessToken ();
			return await _api.Post<global::Portable.Core.Models.Social.PostShare> (_api.Url ("1.0/social/posts/{postId}/shares.json?access_token={accessToken}", new { postId, accessToken }), content);
		}

		/// <summary>
		/// Same endpoint as SharePostToGroup, with the target given as userId in the body.
		/// </summary>
		public async Task<global::Portable.Core.Models.Social.PostShare> SharePostToUser(string postId, string userId)
		{
			var content = new 
			{
				userId = userId
			};
			var accessToken = await _oauth.GetAccessToken ();
			return await _api.Post<global::Portable.Core.Models.Social.PostShare> (_api.Url ("1.0/social/posts/{postId}/shares.json?access_token={accessToken}", new { postId, accessToken }), content);
		}

		/// <summary>
		/// A share is addressed under its post, so both ids are needed to delete it.
		/// </summary>
		public async Task DeleteShare(string postId, string shareId)
		{
			var accessToken = await _oauth.GetAccessToken ();
			await _api.Delete (_api.Url ("1.0/social/posts/{postId}/shares/{shareId}.json?access_token={accessToken}", new { postId, shareId, accessToken }));
		}

		public async Task<global::Portable.Core.Models.Social.Comment> CreatePostComment(string postId, string data)
		{
			var content = new 
			{
				data = data
			};
			var accessToken = await _oauth.GetAccessToken ();
			return await _api.Post<global::Portable.Core.Models.Social.Comment> (_api.Url ("1.0/social/posts/{postId}/comments.json?access_token={accessToken}", new { postId, accessToken }), content);
		}

		/// <summary>
		/// As with shares, a comment is addressed under its post, so both ids form the path.
		/// </summary>
		public async Task DeletePostComment(string postId, string commentId)
		{
			var accessToken = await _oauth.GetAccessToken ();
			await _api.Delete (_api.Url ("1.0/social/posts/{postId}/comments/{commentId}.json?access_token={accessToken}", new { postId, commentId, accessToken }));
		}

		/// <summary>
		/// Creates a standalone binding record; its id can be passed as contentBindingId to
		/// CreatePost.
		/// </summary>
		public async Task<global::Portable.Core.Models.Social.ContentBinding> CreateContentBinding(string uri, string type, string data)
		{
			var content = new 
			{
				data = data,
				uri = uri,
				type = type
			};
			var accessToken = await _oauth.GetAccessToken ();
			return await _api.Post<global::Portable.Core.Models.Social.ContentBinding> (_api.Url ("1.0/social/content_bindings.json?access_token={accessToken}", new { accessToken }), content);
		}

		public async Task<global::Portable.Core.Models.Social.ContentBinding> GetContentBinding(string id)
		{
			var accessToken = await _oauth.GetAccessToken ();
			return await _api.Get<global::Portable.Core.Models.Social.ContentBinding> (_api.Url ("1.0/social/content_bindings/{id}.json?access_token={accessToken}", new { id, accessToken }));
		}

		public async Task DeleteContentBinding(string id)
		{
			var accessToken = await _oauth.GetAccessToken ();
			await _api.Delete (_api.Url ("1.0/social/content_bindings/{id}.json?access_token={accessToken}", new { id, accessToken }));
		}
	}
}
