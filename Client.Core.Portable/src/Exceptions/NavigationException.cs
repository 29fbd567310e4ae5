/*
 * Wraps the cause of a failed navigation under the fixed message "Navigation failed".
 */
using System;

namespace Client.Core.Portable.Exceptions
{
    public class NavigationException : Exception
    {
        public NavigationException(Exception innerException)
            : base("Navigation failed", innerException)
        {

        }
    }
}
