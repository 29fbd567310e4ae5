/*
 * Each Create call builds a new StandaloneBundleDownloadSession through the MvvmCross IoC
 * container, which resolves its constructor dependencies.
 */
using Client.BundleServices.Portable.Interfaces.BundleDownload;
using Cirrious.CrossCore;

namespace Client.BundleServices.Android.Classes
{
	public class StandaloneBundleDownloadSessionFactory : IBundleDownloadSessionFactory
	{
        #region IBundleDownloadSessionFactory implementation

		public IBundleDownloadSession Create()
		{
			return Mvx.IocConstruct<StandaloneBundleDownloadSession> ();
		}

		#endregion
	}
}
