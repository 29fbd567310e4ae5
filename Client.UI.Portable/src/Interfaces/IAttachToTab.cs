/*
 * Internal contract that hands an object the ITab it belongs to.
 */
namespace Client.UI.Portable.Interfaces
{
    internal interface IAttachToTab
    {
        void Attach(ITab tab);
    }
}
