using System;
using System.IO;
using Android.App;
using Android.Content;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid;
using Cirrious.CrossCore.IoC;
using Client.BundleServices.Android.Classes;
using Client.BundleServices.Portable.Classes;
using Client.BundleServices.Portable.Classes.Attributes;
using Client.BundleServices.Portable.Interfaces;
using Client.BundleServices.Portable.Interfaces.BundleDownload;
using Client.Core.Android.Classes;
using Client.Core.Android.Classes.Cache.Database;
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
using Client.Tests.Support;
using Portable.Core.Models;

namespace Client.Tests.DeviceCore
{
    /// <summary>
    /// Parts 005, 006 and 008 registered in a fresh container as AndroidApp.RegisterServices registers them
    /// (common services, environment, settings and state, data providers, security, bundles), in a home
    /// folder of their own, with settings that point at the server stand-in.
    /// </summary>
    internal sealed class DeviceCoreApp : IDisposable
    {
        private readonly string _home = Environment.GetEnvironmentVariable("HOME");

        public DeviceCoreApp(ServerFixture server)
        {
            Home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("HOME", Home);
            PersonalFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
            server.WriteSettings(PersonalFolder);
            MvxSimpleIoCContainer.Initialize();
            Mvx.RegisterSingleton<IMvxAndroidGlobals>(new Globals());

            Mvx.LazyConstructAndRegisterSingleton<IHttpStatusCodeValidator, HttpStatusCodeValidator>();
            Mvx.LazyConstructAndRegisterSingleton<ITorrentParser, TorrentParser>();
            Mvx.LazyConstructAndRegisterSingleton<IFileManager, FileManager>();
            var userCredentialsManager = Mvx.IocConstruct<UserCredentialsManager>();
            Mvx.RegisterSingleton<IUserCredentialsProvider>(userCredentialsManager);
            Mvx.RegisterSingleton<IUserCredentialsManager>(userCredentialsManager);
            Mvx.LazyConstructAndRegisterSingleton<ICacheContextFactory, DbCacheContextFactory>();
            Mvx.LazyConstructAndRegisterSingleton<IImageFileCache, ImageFileCache>();
            Mvx.LazyConstructAndRegisterSingleton<IBundleFileCache, BundleFileCache>();

            AppEnvironment = Mvx.IocConstruct<StandaloneAppEnvironment>();
            Mvx.RegisterSingleton<IAppEnvironment>(AppEnvironment);
            Mvx.RegisterSingleton<IStandaloneAppEnvironment>(AppEnvironment);
            Mvx.RegisterSingleton(AppEnvironment.GetSettings());
            Mvx.RegisterSingleton(AppEnvironment.GetState());

            Api = Mvx.IocConstruct<V10RestApi>();
            Mvx.RegisterSingleton<IV10RestApi>(Api);
            Mvx.LazyConstructAndRegisterSingleton<ILeaseProvider, V10RestApiLeaseProvider>();
            Mvx.LazyConstructAndRegisterSingleton<IV10RestApiBundleProvider, V10RestApiBundleProvider>();

            Mvx.LazyConstructAndRegisterSingleton<ICryptorFactory, CryptorFactory>();
            Mvx.LazyConstructAndRegisterSingleton<IKeyProviderFactory, KeyProviderFactory>();
            Mvx.LazyConstructAndRegisterSingleton<ISoftwareKeyServiceEnvironment, SoftwareKeyServiceEnvironment>();
            Mvx.LazyConstructAndRegisterSingleton<ISoftwareKeyServiceFactory, SoftwareKeyServiceFactory>();
            Mvx.LazyConstructAndRegisterSingleton<IDeviceInfoProvider, DeviceInfoProvider>();
            Mvx.LazyConstructAndRegisterSingleton<IDemoMasterKeyProvider, DemoMasterKeyProvider>();

            Mvx.LazyConstructAndRegisterSingleton<IBundleRequestHandler, DefaultBundleRequestHandler>();
            Mvx.LazyConstructAndRegisterSingleton<IAttributeSerializerFactory, AttributeSerializerFactory>();
            Mvx.LazyConstructAndRegisterSingleton<ILocalBundleSourceTypeResolver, LocalBundleSourceTypeResolver>();
            Mvx.LazyConstructAndRegisterSingleton<IBundleRequestConverter, BundleRequestConverter>();
            Mvx.LazyConstructAndRegisterSingleton<IBundleSourceFactory, StandaloneBundleSourceFactory>();
            Mvx.LazyConstructAndRegisterSingleton<IBundleDownloadSessionFactory, StandaloneBundleDownloadSessionFactory>();
            BundleManager = Mvx.IocConstruct<StandaloneBundleManager>();
            Mvx.RegisterSingleton<IBundleManager>(BundleManager);
            Mvx.RegisterSingleton<IStandaloneBundleManager>(BundleManager);
        }

        public string Home { get; private set; }

        public string PersonalFolder { get; private set; }

        public StandaloneAppEnvironment AppEnvironment { get; private set; }

        public V10RestApi Api { get; private set; }

        public StandaloneBundleManager BundleManager { get; private set; }

        public ICacheContext Cache()
        {
            return Mvx.Resolve<ICacheContextFactory>().Create();
        }

        /// <summary>Signs anna in and caches her subscription s1 (with its software key), lease l1 and catalogue item c1.</summary>
        public DeviceCoreApp WithCollection()
        {
            Api.Authorize(new AuthorizationRequest { Login = "anna", Password = "anna-reads" }).Wait();
            using (var cache = Cache())
            {
                cache.SaveSubscription(new Subscription { Id = "s1", Name = "City library" }, "SFW_K1", new byte[] { 1, 2 });
                cache.SaveLease(new Lease { Id = "l1", CatalogId = "c1", BeginDate = 1704067200, Period = 3650 }, "s1");
                cache.SaveContentItem(new ContentItem { Id = "c1", Title = "A Winter Garden", Authors = new[] { "Ida Sand" } }, "l1", new byte[] { 7 });
            }
            return this;
        }

        /// <summary>What the app's MvvmCross setup registers as the globals: the application as the context.</summary>
        private class Globals : IMvxAndroidGlobals
        {
            public Context ApplicationContext { get; } = new Application();
        }

        public void Dispose()
        {
            MvxSimpleIoCContainer.Initialize();
            Environment.SetEnvironmentVariable("HOME", _home);
            Directory.Delete(Home, true);
        }
    }
}
