/*
 * Asynchronously obtains a master key from license and signature data; must be disposed.
 */
using System;
using System.Threading.Tasks;

namespace Client.Security.Portable.Interfaces
{
    public interface ISoftwareKeyService : IDisposable
    {
        Task<byte[]> ReadMasterKey(byte[] licenseData, byte[] signatureData);
    }
}
