namespace Client.Standalone.DataProviders.Portable.Models
{
    public class V10Author
    {
        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }
    }
}
