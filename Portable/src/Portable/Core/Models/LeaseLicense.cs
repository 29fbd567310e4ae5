/*
 * Groups a device serial, long BeginDate and Period values, and Data and Type strings.
 */
namespace Portable.Core.Models
{
    public class LeaseLicense
    {
        public string DeviceSn { get; set; }

        public long BeginDate { get; set; }

        public long Period { get; set; }

        public string Data { get; set; }

        public string Type { get; set; }
    }
}
