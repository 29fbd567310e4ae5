/*
 * Lists the kinds of object to share: none, user, group.
 */
namespace Client.UI.Portable.Enums
{
    public enum ObjectToShareType
    {
        None,
        User,
        Group,
    }
}
