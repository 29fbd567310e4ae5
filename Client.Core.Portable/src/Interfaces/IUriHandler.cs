using System.Threading.Tasks;

namespace Client.Core.Portable.Interfaces
{
    public interface IUriHandler
    {
        Task<string> Handle(string uri);
    }
}
