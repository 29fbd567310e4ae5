/*
 * Resolves the view model type to use for a given URI string.
 */
using System;

namespace Client.UI.Portable.Interfaces
{
    public interface IViewModelTypeResolver
    {
        Type Resolve(string uri);
    }
}
