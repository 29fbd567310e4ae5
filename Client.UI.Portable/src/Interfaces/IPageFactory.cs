/*
 * Single factory method that returns an IPage.
 */
namespace Client.UI.Portable.Interfaces
{
    public interface IPageFactory
    {
        IPage Create();
    }
}
