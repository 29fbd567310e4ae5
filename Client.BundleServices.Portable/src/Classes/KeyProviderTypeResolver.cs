/*
 * Maps a device serial number to a key provider type name by its upper-cased prefix. GRD_, GRDJC_
 * and SFW_ each select their own name, and every other serial falls back to software. Example:
 * grdjc_7 becomes GRDJC_7 and yields grd_v1jc.
 */
using Client.Security.Portable.Interfaces;

namespace Client.BundleServices.Portable.Classes
{
    public class KeyProviderTypeResolver : IKeyProviderTypeResolver
    {
        public string Resolve(string deviceSn)
        {
            var deviceSnInUpperCase = deviceSn.ToUpper();

            if (deviceSnInUpperCase.StartsWith("GRD_"))
            {
                return "grd_v1";
            }

            if (deviceSnInUpperCase.StartsWith("GRDJC_"))
            {
                return "grd_v1jc";
            }

            if (deviceSnInUpperCase.StartsWith("SFW_"))
            {
                return "sfw_v2";
            }

            return "software";
        }
    }
}
