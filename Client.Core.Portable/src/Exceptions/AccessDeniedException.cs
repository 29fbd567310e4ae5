/*
 * Exception for denied access that passes an error code, and optionally the exception that caused
 * it, to the shared base type.
 */
using Portable.Core.Exceptions;

namespace Client.Core.Portable.Exceptions
{
    public class AccessDeniedException : BaseException
    {
        public AccessDeniedException(string code, System.Exception innerException)
            : base(code, innerException)
        { }

        public AccessDeniedException(string code)
            : base(code)
        {
            
        }
    }
}
