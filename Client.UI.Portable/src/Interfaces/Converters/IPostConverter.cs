/*
 * Builds a feed's post view model, given the current user for ownership.
 */
using Client.UI.Portable.ViewModels;
using Portable.Core.Models.Social;

namespace Client.UI.Portable.Interfaces.Converters
{
    public interface IPostConverter
    {
        PostViewModel ToViewModel(FeedViewModel feed, Post post, User me);
    }
}
