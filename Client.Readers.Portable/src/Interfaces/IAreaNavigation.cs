/*
 * Contract taking zoom and x/y deltas and exposing the current Capture.
 */
using Client.Readers.Portable.Models;

namespace Client.Readers.Portable.Interfaces
{
    public interface IAreaNavigation
    {
        void ZoomIn(float dz);
        void Flipping(float dx, float dy);

        Capture Capture { get; }
    }
}
