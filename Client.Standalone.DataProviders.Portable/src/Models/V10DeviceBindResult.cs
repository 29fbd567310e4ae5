/*
 * Maps the JSON fields device_sn and device_type onto two string properties through
 * Newtonsoft.Json attributes.
 */
using Newtonsoft.Json;

namespace Client.Standalone.DataProviders.Portable.Models
{
    public class V10DeviceBindResult
    {
        [JsonProperty("device_sn")]
        public string DeviceSN { get; set; }

        [JsonProperty("device_type")]
        public string DeviceType { get; set; }
    }
}
