/*
 * Exception with no members of its own, thrown by the null content reader and the null MIME-type
 * provider.
 */
using System;

namespace Client.Core.Portable.Classes
{
    public class NullContentException : Exception
    {
    }
}
