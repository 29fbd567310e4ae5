namespace Client.Standalone.DataProviders.Portable.Models
{
    public class AuthSuccessResult
    {
        public bool Success { get; set; }

        public string Code { get; set; }
    }
}
