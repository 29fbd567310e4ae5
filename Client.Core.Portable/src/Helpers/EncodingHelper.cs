/*
 * One shared default text encoding for the code: UTF-8.
 */
using System.Text;

namespace Client.Core.Portable.Helpers
{
    public static class EncodingHelper
    {
        public static readonly Encoding DefaultEncoding = Encoding.UTF8;
    }
}
