/*
 * Bundles login and password strings with an AuthorizationInfo object, all settable.
 */
namespace Portable.Core.Models
{
    public class ProfileCreate
    {
        public string Login { get; set; }

        public string Password { get; set; }

        public AuthorizationInfo AuthorizationInfo { get; set; }
    }
}
