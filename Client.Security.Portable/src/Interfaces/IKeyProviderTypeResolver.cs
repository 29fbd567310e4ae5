/*
 * Maps a deviceSn string to a key provider type name string.
 */
namespace Client.Security.Portable.Interfaces
{
    public interface IKeyProviderTypeResolver
    {
        string Resolve(string deviceSn);
    }
}
