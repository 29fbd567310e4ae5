/*
 * Exposes a settable flag telling whether the app process is active.
 */
namespace Client.UI.Portable.Interfaces
{
    public interface IAppProcess
    {
        bool IsActive { get; set; }
    }
}
