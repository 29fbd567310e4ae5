using Cirrious.CrossCore;

using Client.UI.Portable.Interfaces.Converters;
using Client.UI.Portable.ViewModels;

using Portable.Core.Models.Social;
using Client.Core.Portable.Helpers;

namespace Client.UI.Portable.Classes.Converters
{
    public class CommentConverter : ICommentConverter
    {
        public CommentViewModel ToViewModel(PostViewModel post, Comment comment)
        {
            var c = Mvx.IocConstruct<CommentViewModel>();

            c.Post = post;
            c.Id = comment.Id;
            c.PostId = comment.PostId;
            c.Author = comment.Author != null ? $"{comment.Author.FirstName} {comment.Author.LastName}" : string.Empty;
            c.Date = UnixTimeHelper.GetDateTime(comment.Date);
            c.Data = comment.Data;

            return c;
        }
    }
}
