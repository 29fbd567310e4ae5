/*
 * Plain subscription data: Id and Provider strings and an IsMyOwn flag.
 */
namespace Client.Standalone.DataProviders.Portable.Models
{
    public class V10Subscription
    {
        public string Id { get; set; }

        public string Provider { get; set; }

        public bool IsMyOwn { get; set; }
    }
}
