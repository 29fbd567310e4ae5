/*
 * Internal contract that hands an object the IHistory to use.
 */
namespace Client.UI.Portable.Interfaces
{
    internal interface IAttachToHistory
    {
        void Attach(IHistory history);
    }
}
