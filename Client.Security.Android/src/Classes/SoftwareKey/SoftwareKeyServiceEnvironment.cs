/*
 * Builds a device identifier when the environment is constructed and passes it to
 * SoftwareKeyService.Initialize. The identifier is a UUID built from Java-style string hashes of
 * the Android ID, telephony device ID and SIM serial, so the same inputs give the same value on
 * every run.
 */
using Android.Content;
using Android.Provider;
using Android.Telephony;
using Cirrious.CrossCore.Droid;
using Client.Security.Portable.Interfaces;
using Java.Util;

namespace Client.Security.Android.Classes.SoftwareKey
{
    public class SoftwareKeyServiceEnvironment : ISoftwareKeyServiceEnvironment
    {
        private readonly Context _applicationContext;

        public SoftwareKeyServiceEnvironment(IMvxAndroidGlobals globals)
        {
            _applicationContext = globals.ApplicationContext;

            var hwid = GetDeviceId();
            SoftwareKeyService.Initialize(hwid);
        }

        private string GetDeviceId()
        {
            // Empty defaults keep the hashing working when telephony is unavailable; an empty
            // string hashes to 0.
            var deviceId = string.Empty;
            var simSerNumber = string.Empty;
            
            var manager = (TelephonyManager) _applicationContext.GetSystemService(Context.TelephonyService);
            
            if (manager != null)
            {
                if (!string.IsNullOrEmpty(manager.DeviceId))
                {
                    deviceId = manager.DeviceId;
                }

                if (!string.IsNullOrEmpty(manager.SimSerialNumber))
                {
                    simSerNumber = manager.SimSerialNumber;
                }
            }

            var androidId = Settings.Secure.GetString(_applicationContext.ContentResolver, Settings.Secure.AndroidId);
            // The Android ID hash fills the high long; the device ID hash is shifted up 32 bits
            // and OR'd with the SIM hash for the low long.
            var deviceUuid = new UUID(HashCode(androidId), ((long) HashCode(deviceId) << 32) | HashCode(simSerNumber));

            var uniqueId = deviceUuid.ToString();

            return uniqueId;
        }

        /// <summary>
        /// Java's String.hashCode: the same at every start, unlike string.GetHashCode.
        /// </summary>
        private static int HashCode(string value)
        {
            var hash = 0;
            foreach (var c in value)
            {
                // Wraps on overflow like a Java int; for example "ab" gives 31*97 + 98 = 3105.
                hash = unchecked(31 * hash + c);
            }
            return hash;
        }
    }
}
