/*
 * Exception for a failed license check whose Message is a fixed Russian "license check error"
 * text.
 */
using System;

namespace Client.Security.Portable.Exceptions
{
    public class InvalidLicenseException : System.Exception
    {
        public override string Message
        {
            get { return "Ошибка проверки лицензии."; }
        }
    }
}
