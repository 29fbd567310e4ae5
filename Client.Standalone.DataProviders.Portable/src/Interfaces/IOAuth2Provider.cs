/*
 * Declares an OAuth2 contract: building an authorization URI, optionally for a scope, testing a
 * redirect URI for success, and exchanging a code or refresh token for tokens, either
 * synchronously or asynchronously.
 */
using System.Threading.Tasks;
using Client.Standalone.DataProviders.Portable.Models;

namespace Client.Standalone.DataProviders.Portable.Interfaces
{
    public interface IOAuth2Provider
    {
        string GetAuthUri();
        string GetAuthUri(OAuth2Scope scope);

        AuthSuccessResult IsAuthSuccess(string uri);

        string ClientId { get;}
        string ClientSecret { get;}

        void Authorize(string code);

        Task AuthorizeAsync(string code);

        OAuth2TokenResponse GetToken(string code, string refreshToken = null);

        Task<OAuth2TokenResponse> GetTokenAsync(string code, string refreshToken = null);
    }
}
