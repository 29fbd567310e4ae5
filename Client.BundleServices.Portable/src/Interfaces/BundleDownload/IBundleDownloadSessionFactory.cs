/*
 * Supplies download sessions through a single parameterless Create method.
 */
namespace Client.BundleServices.Portable.Interfaces.BundleDownload
{
    public interface IBundleDownloadSessionFactory
    {
        IBundleDownloadSession Create();
    }
}
