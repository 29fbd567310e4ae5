/*
 * Kinds of selection; Comment, value 0, is the only member.
 */
namespace Client.Core.Portable.Enums
{
    public enum SelectionType
    {
        Comment
    }
}
