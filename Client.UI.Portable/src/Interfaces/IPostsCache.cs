/*
 * Caches the current user, the posts, and comments that are undelivered or deleted. Posts and both
 * comment lists each have get, save and clear. GetMe is the only synchronous read, and the user
 * has no clear method.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Portable.Core.Models.Social;

namespace Client.UI.Portable.Interfaces
{
    public interface IPostsCache
    {
        User GetMe();

        Task SaveMe(User me);

        Task<IEnumerable<Post>> GetPosts();

        Task SavePosts(IEnumerable<Post> posts);

        Task ClearCachedPosts();

        Task<List<Comment>> GetUndeliveredComments();

        Task SaveUndeliveredComments(List<Comment> comments);

        Task ClearCachedUndeliveredComments();

        Task<List<Comment>> GetDeletedComments();

        Task SaveDeletedComments(List<Comment> comments);

        Task ClearCachedDeletedComments();
    }
}
