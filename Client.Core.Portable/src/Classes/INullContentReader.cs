/*
 * Marks the reader ContentReaderResolver returns when no other reader fits.
 */
using Client.Core.Portable.Interfaces;

namespace Client.Core.Portable.Classes
{
    public interface INullContentReader : IContentReader
    {
    }
}
