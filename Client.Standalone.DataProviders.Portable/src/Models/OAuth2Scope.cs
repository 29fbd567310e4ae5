namespace Client.Standalone.DataProviders.Portable.Models
{
    public class OAuth2Scope
    {
        public string[] Id { get; set; }

        public string[] Distribution { get; set; }

        public string[] Storage { get; set; }
    }
}
