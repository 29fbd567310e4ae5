/*
 * Builds a comment's view model, given the post view model that holds it.
 */
using Client.UI.Portable.ViewModels;
using Portable.Core.Models.Social;

namespace Client.UI.Portable.Interfaces.Converters
{
    public interface ICommentConverter
    {
        CommentViewModel ToViewModel(PostViewModel post, Comment comment);
    }
}
