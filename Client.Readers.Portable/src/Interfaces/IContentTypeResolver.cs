/*
 * Contract that maps a MIME type string to a .NET Type.
 */
using System;

namespace Client.Readers.Portable.Interfaces
{
    public interface IContentTypeResolver
    {
        Type GetType(string mimeType);
    }
}
