/*
 * Maps a MIME type string to the view model type for that content.
 */
using System;

namespace Client.UI.Portable.Interfaces
{
    public interface IContentViewModelTypeResolver
    {
        Type Resolve(string mimeType);
    }
}
