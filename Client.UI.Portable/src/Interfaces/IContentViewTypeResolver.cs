/*
 * Maps a MIME type string to the view type that displays that content.
 */
using System;

namespace Client.UI.Portable.Interfaces
{
    public interface IContentViewTypeResolver
    {
        Type Resolve(string mimeType);
    }
}
