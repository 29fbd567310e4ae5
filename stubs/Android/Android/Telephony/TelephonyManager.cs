// Stand-in for Android's TelephonyManager (Android.Telephony): the identifiers of the one device
// that this stand-in is; they never change.
namespace Android.Telephony
{
    public class TelephonyManager : Java.Lang.Object
    {
        internal static readonly TelephonyManager Instance = new TelephonyManager();

        private TelephonyManager()
        {
        }

        public string DeviceId => "358240051111110";

        public string SimSerialNumber => "89014103211118510720";
    }
}
