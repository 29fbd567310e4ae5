/*
 * Navigates asynchronously to a URI, using Target.Self unless another target is given.
 */
using System.Threading.Tasks;
using Client.UI.Portable.Enums;

namespace Client.UI.Portable.Interfaces
{
    public interface INavigator
    {
        Task Navigate(string uri, Target target = Target.Self);
    }
}
