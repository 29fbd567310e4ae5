/*
 * Builds a CommentViewModel from a Comment and the PostViewModel it belongs to, creating it
 * through the MvvmCross IoC container so its constructor dependencies are resolved before the
 * comment's fields are copied across.
 */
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
            var commentViewModel = Mvx.IocConstruct<CommentViewModel>();

            commentViewModel.Post = post;
            commentViewModel.Id = comment.Id;
            commentViewModel.PostId = comment.PostId;
            // A null author yields an empty string rather than null; otherwise the name is "First
            // Last", e.g. "Ann Lee".
            commentViewModel.Author = comment.Author != null ? $"{comment.Author.FirstName} {comment.Author.LastName}" : string.Empty;
            commentViewModel.Date = UnixTimeHelper.GetDateTime(comment.Date);
            commentViewModel.Data = comment.Data;

            return commentViewModel;
        }
    }
}
