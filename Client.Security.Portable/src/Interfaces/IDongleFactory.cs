/*
 * Creates an IDongle from the given dongleSn string.
 */
namespace Client.Security.Portable.Interfaces
{
    public interface IDongleFactory
    {
        IDongle Create(string dongleSn);
    }
}
