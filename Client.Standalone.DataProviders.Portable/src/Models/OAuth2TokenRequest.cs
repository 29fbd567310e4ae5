namespace Client.Standalone.DataProviders.Portable.Models
{
    public class OAuth2TokenRequest
    {
        public string ClientId { get; set; }

        public string ClientSecret { get; set; }

        public string GrantType { get; set; }

        public string RefreshToken { get; set; }

        public string Code { get; set; }
    }
}
