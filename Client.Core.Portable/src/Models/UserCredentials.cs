namespace Client.Core.Portable.Models
{
    public class UserCredentials
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
