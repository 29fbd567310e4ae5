/*
 * Stores a user's cached feed posts, profile, undelivered comments and deleted comments as files,
 * using the inherited GetObject and SaveObject calls. The uri/login constructor works out one
 * directory per login and one file per kind of data, and every read or write goes to one of those
 * paths. List readers turn any read failure into an empty list. Clear methods do not delete a
 * file; they overwrite it with an empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Client.Core.Portable.Classes;
using Client.Core.Portable.Helpers;
using Client.Core.Portable.Interfaces;
using Client.UI.Portable.Interfaces;
using Cirrious.CrossCore;
using Portable.Core.Models.Social;

namespace Client.UI.Portable.Classes
{
    public class PostsCache : JsonObjectStorage, IPostsCache
    {
        private readonly IStandaloneAppEnvironment _appEnvironment;
        private readonly IFileManager _fileManager;
        private readonly string _filePath;
        private readonly string _filePathMe;
        private readonly string _filePathComments;
        private readonly string _filePathDeletedPosts;
        private readonly string _filePathDeletedComments;

        /// <summary>
        /// Only stores the services; the path fields are not assigned here, so the file methods
        /// depend on the uri/login constructor having set them.
        /// </summary>
        public PostsCache(IStandaloneAppEnvironment appEnvironment, IFileManager fileManager)
            : base(fileManager)
        {
            _appEnvironment = appEnvironment;
            _fileManager = fileManager;
        }

        /// <summary>
        /// Resolves both services from the Mvx container and builds paths under
        /// &lt;cache&gt;/Posts/&lt;escaped login&gt;. A null uri falls back to UriHelper.FeedUri,
        /// so each feed gets its own posts file.
        /// </summary>
        public PostsCache(string uri, string login)
            : this(Mvx.Resolve<IStandaloneAppEnvironment>(), Mvx.Resolve<IFileManager>())
        {
            if (login == null)
                throw new ArgumentNullException("login");
            var postsDirPath = Path.Combine(_appEnvironment.FileCacheDirectoryPath, "Posts");
            // Escaping the login keeps characters such as '/' from adding extra directory levels.
            var userPostsDir = Path.Combine(postsDirPath, Uri.EscapeDataString(login));
            // MapPath is applied to the combined path before the directory is created, so all file
            // names below are joined to the mapped path.
            userPostsDir = _appEnvironment.MapPath(userPostsDir);
            _fileManager.CreateDirectoryIfNotExists(userPostsDir);
            _filePathComments = Path.Combine(userPostsDir, "undeliveredcomments");
            _filePathDeletedComments = Path.Combine(userPostsDir, "deletedcomments");
            uri = uri ?? UriHelper.FeedUri;
            // Only the last 150 characters name the file. A 200-character uri keeps Substring(50,
            // 150), and a 40-character uri is kept whole.
            var keptLength = Math.Min(uri.Length, 150);
            uri = uri.Substring(uri.Length - keptLength, keptLength);
            // The kept uri is UTF-8 encoded and then Base64 encoded. '/' is removed because Base64
            // output can contain it, and it would split the file name into a path.
            _filePath = Path.Combine(userPostsDir, Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(uri)).Replace("/", ""));
            _filePathMe = Path.Combine(userPostsDir, "me");
        }

        /// <summary>
        /// Any exception while reading, such as a missing or unreadable file, gives an empty list
        /// instead of reaching the caller.
        /// </summary>
        public async Task<IEnumerable<Post>> GetPosts()
        {
            try
            {
                return GetObject<List<Post>>(_filePath);
            }
            catch (Exception)
            {
                return new List<Post>();
            }
        }

        public async Task SavePosts(IEnumerable<Post> posts)
        {
            // ToList materialises the sequence, so a lazy query is stored as its items.
            SaveObject(_filePath, posts.ToList());
        }

        public async Task ClearCachedPosts()
        {
            // Leaves the file in place holding an empty list, so a later GetPosts returns an empty
            // list.
            SaveObject(_filePath, new List<Post>());
        }

        public async Task SaveUndeliveredComments(List<Comment> comments)
        {
            SaveObject(_filePathComments, comments.ToList());
        }

        public async Task<List<Comment>> GetUndeliveredComments()
        {
            try
            {
                return GetObject<List<Comment>>(_filePathComments);
            }
            catch (Exception)
            {
                return new List<Comment>();
            }
        }

        public async Task ClearCachedUndeliveredComments()
        {
            SaveObject(_filePathComments, new List<Comment>());
        }

        /// <summary>
        /// Unlike the list readers, this does not catch read failures; they reach the caller.
        /// </summary>
        public User GetMe()
        {
            return GetObject<User>(_filePathMe);
        }

        public async Task SaveMe(User me)
        {
            SaveObject(_filePathMe, me);
        }

        public async Task SaveDeletedComments(List<Comment> comments)
        {
            SaveObject(_filePathDeletedComments, comments.ToList());
        }

        public async Task<List<Comment>> GetDeletedComments()
        {
            try
            {
                return GetObject<List<Comment>>(_filePathDeletedComments);
            }
            catch (Exception)
            {
                return new List<Comment>();
            }
        }

        public async Task ClearCachedDeletedComments()
        {
            SaveObject(_filePathDeletedComments, new List<Comment>());
        }
    }
}
