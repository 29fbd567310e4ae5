namespace Client.Readers.Portable.Models
{
    public class Location
    {
    }
}
