using System.Collections.Generic;

namespace Client.Core.Portable.Models
{
    public class Promo
    {
        public string PromoCode { get; set; }
        public string Name { get; set; }
        public string Descrition { get; set; }
        public string Address { get; set; }

        /// <summary>
        /// Devices as "manufacturer:model"
        /// </summary>
        public List<string> Devices { get; set; }

        /// <summary>
        /// Unix time, in seconds
        /// </summary>
        public long BeginDate { get; set; }

        /// <summary>
        /// Unix time, in seconds
        /// </summary>
        public long ExpirationDate { get; set; }
    }
}
