/*
 * Carries a single device serial number string in a settable property.
 */
namespace Portable.Core.Models
{
    public class LeaseBindInfo
    {
        public string DeviceSerialNumber { get; set; }
    }
}
