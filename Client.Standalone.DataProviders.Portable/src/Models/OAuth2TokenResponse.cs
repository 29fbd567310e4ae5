namespace Client.Standalone.DataProviders.Portable.Models
{
    public class OAuth2TokenResponse
    {
        public string Token { get; set; }

        public string RefreshToken { get; set; }
    }
}
