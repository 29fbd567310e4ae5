/*
 * Android application class that raises the thread pool's minimum thread counts and overrides the
 * portable App registration hooks to wire Android and standalone implementations into the
 * MvvmCross IoC container. Most overrides call the base hook first and then add their own
 * registrations; RegisterAppEnvironment and RegisterDataProviders do not call the base hook, so
 * only what they register here applies. Classes that serve two interfaces are built once with
 * IocConstruct and registered under both, so both interfaces resolve to the same instance.
 * LazyConstructAndRegisterSingleton registrations are only constructed on first resolve. Cache
 * services are added from RegisterCommonServices through a virtual hook.
 */
using Android.App;
using Cirrious.CrossCore;
using Client.BundleServices.Android.Classes;
using Client.BundleServices.Portable.Classes;
using Client.BundleServices.Portable.Interfaces;
using Client.BundleServices.Portable.Interfaces.BundleDownload;
using Client.Core.Android.Classes;
using Client.Core.Portable.Classes;
using Client.Core.Portable.Interfaces;
using Client.Core.Portable.Interfaces.Cache;
using Client.DataProviders.Portable.Classes.RestApi;
using Client.DataProviders.Portable.Interfaces;
using Client.Security.Android.Classes;
using Client.Security.Android.Classes.KeyProviders;
using Client.Security.Android.Classes.SoftwareKey;
using Client.Security.Portable.Interfaces;
using Client.Standalone.DataProviders.Portable.Classes;
using Client.Standalone.DataProviders.Portable.Interfaces;
using Client.UI.Android.Classes;
using Client.UI.Portable.Classes;
using Client.UI.Portable.Interfaces;
using Client.UI.Portable.ViewModels;
using System.Threading;
using Java.Lang;

namespace Client.UI.Android
{
    /// <summary>
    /// LargeHeap asks Android for the larger per-process heap limit.
    /// </summary>
    [global::Android.App.Application(
        LargeHeap = true
    )]
    public class AndroidApp : global::Client.UI.Portable.App
    {
        /// <summary>
        /// Raises the pool minimums to 16 worker and 32 completion-port threads, each capped at the
        /// pool maximum; for example, a worker maximum of 10 gives a minimum of 10.
        /// </summary>
        public AndroidApp()
        {
            int workerThreads;
            int portThreads;
            ThreadPool.GetMaxThreads(out workerThreads, out portThreads);

            // Up to the minimum, the pool creates new threads on demand instead of adding them
            // slowly, which helps when many pool threads block at once.
            ThreadPool.SetMinThreads(
                Math.Min(16, workerThreads),
                Math.Min(32, portThreads)
            );
        }

        protected override void RegisterBundleServices()
        {
            base.RegisterBundleServices();

            Mvx.LazyConstructAndRegisterSingleton<ILocalBundleSourceTypeResolver, LocalBundleSourceTypeResolver>();
            Mvx.LazyConstructAndRegisterSingleton<IBundleRequestConverter, BundleRequestConverter>();
            Mvx.LazyConstructAndRegisterSingleton<IBundleSourceFactory, StandaloneBundleSourceFactory>();
            Mvx.LazyConstructAndRegisterSingleton<IBundleDownloadSessionFactory, StandaloneBundleDownloadSessionFactory>();
            // One instance backs both IBundleManager and IStandaloneBundleManager, so state is
            // shared between the two interfaces.
            var standaloneBundleManager = Mvx.IocConstruct<StandaloneBundleManager>();
            Mvx.RegisterSingleton<IBundleManager>(standaloneBundleManager);
            Mvx.RegisterSingleton<IStandaloneBundleManager>(standaloneBundleManager);
        }

        protected override void RegisterAppEnvironment()
        {
            // Built eagerly, and its constructor dependencies are resolved at this point; the same
            // object answers both environment interfaces.
            var environment = Mvx.IocConstruct<StandaloneAppEnvironment>();
            Mvx.RegisterSingleton<IAppEnvironment>(environment);
            Mvx.RegisterSingleton<IStandaloneAppEnvironment>(environment);
        }

        protected override void RegisterCommonServices()
        {
            base.RegisterCommonServices();

            Mvx.LazyConstructAndRegisterSingleton<IWebBrowser, AndroidWebBrowser>();
            Mvx.LazyConstructAndRegisterSingleton<IFileManager, FileManager>();
            // One credentials object serves as both the read-only provider and the manager.
            var userCredentialsManager = Mvx.IocConstruct<UserCredentialsManager>();
            Mvx.RegisterSingleton<IUserCredentialsProvider>(userCredentialsManager);
            Mvx.RegisterSingleton<IUserCredentialsManager>(userCredentialsManager);
            Mvx.LazyConstructAndRegisterSingleton<IUserInteractionService, AndroidUserInteractionService>();

            // Cache services are registered as part of the common services, through a hook that
            // subclasses can override.
            RegisterCacheServices();
        }

        protected override void RegisterSecurityServices()
        {
            base.RegisterSecurityServices();

            Mvx.LazyConstructAndRegisterSingleton<ICryptorFactory, CryptorFactory>();
            Mvx.LazyConstructAndRegisterSingleton<IKeyProviderFactory, KeyProviderFactory>();
            Mvx.LazyConstructAndRegisterSingleton<ISoftwareKeyServiceEnvironment, SoftwareKeyServiceEnvironment>();
            Mvx.LazyConstructAndRegisterSingleton<ISoftwareKeyServiceFactory, SoftwareKeyServiceFactory>();
            Mvx.LazyConstructAndRegisterSingleton<Client.Core.Portable.Interfaces.IDeviceInfoProvider, Client.Security.Android.Classes.DeviceInfoProvider>();

            Mvx.LazyConstructAndRegisterSingleton<IDemoMasterKeyProvider, DemoMasterKeyProvider>();
        }

        protected override void RegisterConverters()
        {
            base.RegisterConverters();
            Mvx.LazyConstructAndRegisterSingleton<ICollectionGroupFromCacheConverter, CollectionGroupFromCacheConverter>();
        }

        protected override void RegisterDataProviders()
        {
            // The same V10RestApi instance is used for both REST calls and authorization.
            var api = Mvx.IocConstruct<V10RestApi>();
            Mvx.RegisterSingleton<IV10RestApi>(api);
            Mvx.RegisterSingleton<IAuthorizationProvider>(api);

            // IocConstruct resolves RestApi's constructor dependencies immediately, so anything it
            // needs must already be registered when this line runs.
            var restApi = Mvx.IocConstruct<RestApi>();

            Mvx.RegisterSingleton<IRestApi>(restApi);

            Mvx.LazyConstructAndRegisterSingleton<IOAuth2Provider, OAuth2Provider>();

            Mvx.LazyConstructAndRegisterSingleton<ILeaseProvider, V10RestApiLeaseProvider>();

            Mvx.LazyConstructAndRegisterSingleton<ISubscriptionProvider, V10RestApiSubscriptionProvider>();

            Mvx.LazyConstructAndRegisterSingleton<IContentItemProvider, V10RestApiContentItemProvider>();

            Mvx.LazyConstructAndRegisterSingleton<IV10RestApiSoftwareKeyProvider, V10RestApiSoftwareKeyProvider>();

            Mvx.LazyConstructAndRegisterSingleton<IV10RestApiBundleProvider, V10RestApiBundleProvider>();

            Mvx.LazyConstructAndRegisterSingleton<ISocialProvider, V10RestApiSocialProvider>();

            Mvx.LazyConstructAndRegisterSingleton<ICollectionProvider, StandaloneCollectionProvider>();

            Mvx.LazyConstructAndRegisterSingleton<ILoginService, StandaloneLoginService>();

            Mvx.LazyConstructAndRegisterSingleton<ISiteAuthorizationProvider, AndroidSiteAuthorizationProvider>();

            Mvx.LazyConstructAndRegisterSingleton<IV10RestApiPromoCodeProvider, V10RestApiPromoCodeProvider>();
        }

        protected override void RegisterNavigationServices()
        {
            base.RegisterNavigationServices();

            Mvx.LazyConstructAndRegisterSingleton<IPageFactory, AndroidPageFactory>();
            Mvx.LazyConstructAndRegisterSingleton<IFragmentHost, FragmentHost>();
        }

        /// <summary>
        /// Virtual so that a subclass can replace the database-backed cache context and the file
        /// caches.
        /// </summary>
        protected virtual void RegisterCacheServices()
        {
            Mvx.LazyConstructAndRegisterSingleton<ICacheContextFactory, Client.Core.Android.Classes.Cache.Database.DbCacheContextFactory>();
            Mvx.LazyConstructAndRegisterSingleton<IImageFileCache, ImageFileCache>();
            Mvx.LazyConstructAndRegisterSingleton<IBundleFileCache, BundleFileCache>();
        }
    }
}
