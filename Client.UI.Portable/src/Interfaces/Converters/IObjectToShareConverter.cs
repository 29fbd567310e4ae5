/*
 * Turns a group or a user into a share-target view model, as ObjectToShareConverter does.
 */
using Client.UI.Portable.ViewModels;
using Portable.Core.Models.Social;

namespace Client.UI.Portable.Interfaces.Converters
{
    public interface IObjectToShareConverter
    {
        ObjectToShareViewModel ToViewModel(PostSharingViewModel sharing, Group group);
        ObjectToShareViewModel ToViewModel(PostSharingViewModel sharing, User user);
    }
}
