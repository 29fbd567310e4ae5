/*
 * Holds one settable flag, AvaialableOffline, which defaults to false.
 */
namespace Portable.Core.Models
{
    public class LeaseAvailableRequest
    {
        public bool AvaialableOffline { get; set; }
    }
}
