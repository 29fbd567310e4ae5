/*
 * Holds the login and password pair for an authorization request.
 */
namespace Portable.Core.Models
{
    public class AuthorizationRequest
    {
        public string Login { get; set; }

        public string Password { get; set; }
    }
}
