namespace Client.Standalone.DataProviders.Portable.Models
{
    public class V10ActivationKey
    {
        public int Count { get; set; }

        public string Value { get; set; }
    }
}
