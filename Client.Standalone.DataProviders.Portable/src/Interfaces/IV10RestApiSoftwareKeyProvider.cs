/*
 * Declares the lookup of a software key by subscription id, which may yield null.
 */
using System.Threading.Tasks;
using Client.Standalone.DataProviders.Portable.Models;

namespace Client.Standalone.DataProviders.Portable.Interfaces
{
    public interface IV10RestApiSoftwareKeyProvider
    {
        Task<V10SoftwareKey> Get(string subscriptionId);
    }
}
