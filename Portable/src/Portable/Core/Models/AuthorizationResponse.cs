/*
 * Pairs an authorization token string with a long expiration value.
 */
namespace Portable.Core.Models
{
    public class AuthorizationResponse
    {
        public string Token { get; set; }

        public long ExpirationIn { get; set; }
    }
}
