/*
 * Holds the local server's base URI and port; the combined URI with the port is computed once from
 * them when the type initializes.
 */
using System;

namespace Client.UI.Android.Classes
{
    public static class AndroidUriHelper
    {
        public static string LocalHostUri = "http://localhost";
        public static int LocalServerPort = 8080;

        public static string LocalHostUriWithPort = String.Format(LocalHostUri + ":{0}/", LocalServerPort);
    }
}
