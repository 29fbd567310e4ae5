/*
 * Creates a random identifier of 32 lowercase hex characters by removing the four dashes from a
 * new GUID's default string form.
 */
using System;

namespace Client.Core.Portable.Helpers
{
    public static class IdHelper
    {
        public static string Generate()
        {
            return Guid.NewGuid().ToString().Replace("-", "").ToLower();
        }
    }
}
