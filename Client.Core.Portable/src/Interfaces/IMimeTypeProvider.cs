using System.Threading.Tasks;

namespace Client.Core.Portable.Interfaces
{
    public interface IMimeTypeProvider
    {
        Task<string> GetMimeType(string uri);
    }
}
