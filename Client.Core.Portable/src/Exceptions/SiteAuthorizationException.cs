/*
 * Plain System.Exception subclass with no members, outside the BaseException error-code scheme.
 */
using System;

namespace Client.Core.Portable.Exceptions
{
    public class SiteAuthorizationException : Exception
    {
    }
}
