/*
 * Turns a social group or user into a share-target view model tagged with its kind, id and display
 * name.
 */
using Client.UI.Portable.Enums;
using Client.UI.Portable.Interfaces.Converters;
using Client.UI.Portable.ViewModels;
using Portable.Core.Models.Social;

namespace Client.UI.Portable.Classes.Converters
{
    public class ObjectToShareConverter : IObjectToShareConverter
    {
        public ObjectToShareViewModel ToViewModel(PostSharingViewModel sharing, Group group)
        {
            return new ObjectToShareViewModel
            {
                Type = ObjectToShareType.Group,
                Id = group.Id,
                Name = group.Name
            };
        }

        public ObjectToShareViewModel ToViewModel(PostSharingViewModel sharing, User user)
        {
            return new ObjectToShareViewModel
            {
                Type = ObjectToShareType.User,
                Id = user.Id,
                Name = $"{user.FirstName} {user.LastName}"
            };
        }
    }
}
