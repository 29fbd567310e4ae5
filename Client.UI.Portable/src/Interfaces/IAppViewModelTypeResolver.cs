/*
 * Maps a URI string to the view model type for it.
 */
using System;

namespace Client.UI.Portable.Interfaces
{
    public interface IAppViewModelTypeResolver
    {
        Type Resolve(string uri);
    }
}
