/*
 * Navigation targets are numbered from one, so the zero default names no target.
 */
namespace Client.UI.Portable.Enums
{
    public enum Target
    {
        Self = 1,
        NewTab = 2,
        Page = 3
    }
}
