using System.Text;
using Client.Core.Portable.Interfaces;
using Client.Security.Android.Classes.SoftwareKey;
using Client.Security.Portable.Interfaces;

namespace Client.Security.Android.Classes
{
    /// <summary>
    /// The device data sent when a software key is activated: the hardware id that the key is bound to.
    /// </summary>
    public class DeviceInfoProvider : IDeviceInfoProvider
    {
        /// <param name="environment">Asked for so that the hardware id is known first.</param>
        public DeviceInfoProvider(ISoftwareKeyServiceEnvironment environment)
        {
        }

        public byte[] GetData()
        {
            return Encoding.UTF8.GetBytes(SoftwareKeyService.HardwareId);
        }
    }
}
