/*
 * Names the page view modes: none, single, double and custom.
 */
namespace Client.UI.Portable.Enums
{
    public enum PageViewMode
    {
        None,
        Single,
        Double,
        Custom
    }
}
