using System.Threading.Tasks;

namespace Client.Core.Portable.Interfaces
{
    public interface ITitleProvider
    {
        Task<string> GetTitle(string uri);
    }
}
