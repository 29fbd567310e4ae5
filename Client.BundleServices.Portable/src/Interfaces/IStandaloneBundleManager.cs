/*
 * Extends IBundleManager with asynchronous Bind, Unbind and Delete, each taking a cache context
 * plus subscription, lease and content item identifiers; Bind yields LeaseBindInfo, Unbind a
 * string.
 */
using System.Threading.Tasks;
using Client.Core.Portable.Interfaces.Cache;
using Portable.Core.Models;

namespace Client.BundleServices.Portable.Interfaces
{
    public interface IStandaloneBundleManager : IBundleManager
    {
        Task<string> Unbind(ICacheContext cache, string subscriptionId, string leaseId, string contentItemId);
        Task<LeaseBindInfo> Bind(ICacheContext cache, string subscriptionId, string leaseId, string contentItemId);
        Task Delete(ICacheContext cache, string subscriptionId, string leaseId, string contentItemId);
    }
}
