/*
 * Sets up the MvvmCross application. Initialize fills the Mvx IoC container and then registers the
 * start object that opens the authorized flow. RegisterServices runs grouped registration methods
 * in a fixed order. Each group is virtual, so a platform subclass can replace it or add to it.
 * Most registrations are lazy singletons, built on their first resolve, so their order rarely
 * matters. The exception is RegisterAppServices, which resolves IAppEnvironment at once and so
 * needs RegisterAppEnvironment to run before it. Settings and state objects are taken from that
 * environment and registered as ready-made singleton instances.
 */
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Client.BundleServices.Portable.Classes;
using Client.BundleServices.Portable.Classes.Attributes;
using Client.BundleServices.Portable.Interfaces;
using Client.Core.Portable.Classes;
using Client.Core.Portable.Interfaces;
using Client.DataProviders.Portable.Classes;
using Client.DataProviders.Portable.Classes.RestApi;
using Client.DataProviders.Portable.Interfaces;
using Client.Security.Portable.Classes;
using Client.Security.Portable.Interfaces;
using Client.UI.Portable.AppStart;
using Client.UI.Portable.Classes;
using Client.UI.Portable.Classes.Converters;
using Client.UI.Portable.Interfaces;
using Client.UI.Portable.Interfaces.Converters;
using Client.UI.Portable.ViewModels;

namespace Client.UI.Portable
{
    public class App : MvxApplication
    {        
        public override void Initialize()
        {
            // Services must be registered first, because building the start object resolves its
            // constructor dependencies from the container.
            RegisterServices();
            RegisterAppStart();
        }

        /// <summary>
        /// A later registration for the same interface replaces the earlier one. An override can
        /// therefore call this base method and then re-register only the services it changes.
        /// </summary>
        protected virtual void RegisterServices()
        {            
            RegisterCommonServices();
            // RegisterAppEnvironment must stay ahead of RegisterAppServices. That method resolves
            // IAppEnvironment immediately, so swapping the two calls would make that resolve fail.
            RegisterAppEnvironment();
            RegisterAppServices();
            RegisterConverters();
            RegisterViewServices();
            RegisterNavigationServices();
            RegisterDataProviders();
            RegisterSecurityServices();
            RegisterBundleServices();
            RegisterContentProviders();
        }        

        protected virtual void RegisterAppStart()
        {
            // IocConstruct builds AuthorizedAppStart right away, filling its constructor
            // parameters from services already in the container.
            RegisterAppStart(Mvx.IocConstruct<AuthorizedAppStart>());
        }

        protected virtual void RegisterConverters()
        {
            Mvx.LazyConstructAndRegisterSingleton<ICollectionGroupConverter, CollectionGroupConverter>();
            Mvx.LazyConstructAndRegisterSingleton<ICollectionItemConverter, CollectionItemConverter>();
            Mvx.LazyConstructAndRegisterSingleton<ISubscriptionConverter, SubscriptionConverter>();
            Mvx.LazyConstructAndRegisterSingleton<IPostConverter, PostConverter>();
            Mvx.LazyConstructAndRegisterSingleton<ICommentConverter, CommentConverter>();
            Mvx.LazyConstructAndRegisterSingleton<IPdfBindingConverter, PdfBindingConverter>();
            Mvx.LazyConstructAndRegisterSingleton<IObjectToShareConverter, ObjectToShareConverter>();
        }
        
        protected virtual void RegisterAppEnvironment()
        {
            Mvx.LazyConstructAndRegisterSingleton<IAppEnvironment, AppEnvironment>();
        }

        protected virtual void RegisterAppServices()
        {
            // Resolving here forces the lazily registered AppEnvironment to be constructed now,
            // not on first use elsewhere.
            var appEnvironment = Mvx.Resolve<IAppEnvironment>();
            // The registration type is inferred from the declared return types of GetSettings and
            // GetState, so consumers must resolve those exact types.
            Mvx.RegisterSingleton(appEnvironment.GetSettings());
            Mvx.RegisterSingleton(appEnvironment.GetState());
            Mvx.LazyConstructAndRegisterSingleton<IAppProcess, AppProcess>();
        }

        /// <summary>
        /// Registers an environment that is already built, together with its settings and state,
        /// instead of letting the container construct AppEnvironment.
        /// </summary>
        protected virtual void PrepareEnvironment(IAppEnvironment appEnvironment)
        {
            Mvx.RegisterSingleton(appEnvironment);
            Mvx.RegisterSingleton(appEnvironment.GetSettings());
            Mvx.RegisterSingleton(appEnvironment.GetState());
        }
        
        protected virtual void RegisterCommonServices()
        {
            Mvx.LazyConstructAndRegisterSingleton<IHttpStatusCodeValidator, HttpStatusCodeValidator>();
            Mvx.LazyConstructAndRegisterSingleton<ITorrentParser, TorrentParser>();
            Mvx.LazyConstructAndRegisterSingleton<ICollection, Collection>();
        }

        protected virtual void RegisterSecurityServices()
        {
            Mvx.LazyConstructAndRegisterSingleton<IKeyProviderTypeResolver, KeyProviderTypeResolver>();
            Mvx.LazyConstructAndRegisterSingleton<ICryptorFactory, IdenticalCryptorFactory>();
            Mvx.LazyConstructAndRegisterSingleton<IKeyProviderFactory, NullKeyProviderFactory>();
        }

        protected virtual void RegisterBundleServices()
        {
            Mvx.LazyConstructAndRegisterSingleton<IBundleRequestConverter, BundleRequestConverter>();
            Mvx.LazyConstructAndRegisterSingleton<IBundleRequestHandler, DefaultBundleRequestHandler>();
            Mvx.LazyConstructAndRegisterSingleton<IAttributeSerializerFactory, AttributeSerializerFactory>();
        }

        protected virtual void RegisterViewServices()
        {
            Mvx.LazyConstructAndRegisterSingleton<ICollectionFilter, CollectionByTitleFilter>();
        }

        protected virtual void RegisterNavigationServices()
        {
            Mvx.LazyConstructAndRegisterSingleton<IUriChecker, UriChecker>();
            Mvx.LazyConstructAndRegisterSingleton<IViewModelTypeResolver, ViewModelTypeResolver>();
            Mvx.LazyConstructAndRegisterSingleton<IAppViewModelTypeResolver, AppViewModelTypeResolver>();
            Mvx.LazyConstructAndRegisterSingleton<IContentViewModelTypeResolver, ContentViewModelTypeResolver>();
            Mvx.LazyConstructAndRegisterSingleton<IUriHandler, UriHandler>();
            Mvx.LazyConstructAndRegisterSingleton<INavigator, Navigator>();
            Mvx.LazyConstructAndRegisterSingleton<IPageFactory, PageFactory>();
        }

        protected virtual void RegisterContentProviders()
        {
            // Null providers are registered as separate interfaces so the resolvers below can fall
            // back to them by type.
            Mvx.LazyConstructAndRegisterSingleton<INullMimeTypeProvider, NullMimeTypeProvider>();
            Mvx.LazyConstructAndRegisterSingleton<INullContentReader, NullContentReader>();
            // BundleContentProvider serves two interfaces through two lazy registrations. Each
            // interface gets its own singleton instance, so the two do not share state.
            Mvx.LazyConstructAndRegisterSingleton<IBundleContentReader, BundleContentProvider>();
            Mvx.LazyConstructAndRegisterSingleton<IBundleTitleProvider, BundleContentProvider>();
            Mvx.LazyConstructAndRegisterSingleton<IFileContentReader, FileContentProvider>();
            Mvx.LazyConstructAndRegisterSingleton<IFileMimeTypeProvider, FileMimeTypeProvider>();
            Mvx.LazyConstructAndRegisterSingleton<IFileTitleProvider, FileContentProvider>();
            Mvx.LazyConstructAndRegisterSingleton<IHttpContentReader, HttpContentProvider>();
            Mvx.LazyConstructAndRegisterSingleton<IHttpMimeTypeProvider, HttpContentProvider>();
            Mvx.LazyConstructAndRegisterSingleton<IUriTitleProvider, UriTitleProvider>();

            // The resolvers are lazy too, so placing them after the individual providers is not
            // needed for resolution; the providers are looked up when a resolver is first built.
            Mvx.LazyConstructAndRegisterSingleton<IMimeTypeProviderResolver, MimeTypeProviderResolver>();
            Mvx.LazyConstructAndRegisterSingleton<IContentReaderResolver, ContentReaderResolver>();
            Mvx.LazyConstructAndRegisterSingleton<ITitleProviderResolver, TitleProviderResolver>();
        }

        protected virtual void RegisterDataProviders()
        {
            // RestApi is a lazy singleton shared by every RestApi-based provider below that
            // resolves IRestApi.
            Mvx.LazyConstructAndRegisterSingleton<IRestApi, RestApi>();
            Mvx.LazyConstructAndRegisterSingleton<IAuthorizationProvider, RestApiAuthProvider>();            
            Mvx.LazyConstructAndRegisterSingleton<ISubscriptionProvider, RestApiSubscriptionProvider>();            
            Mvx.LazyConstructAndRegisterSingleton<ILeaseProvider, RestApiLeaseProvider>();            
            Mvx.LazyConstructAndRegisterSingleton<IProfileProvider, RestApiProfileProvider>();            
            Mvx.LazyConstructAndRegisterSingleton<IContentItemProvider, RestApiContentItemProvider>();            
            Mvx.LazyConstructAndRegisterSingleton<IBundleProvider, RestApiBundleProvider>();            
            Mvx.LazyConstructAndRegisterSingleton<IBundleFileProvider, RestApiBundleFileProvider>();            
            Mvx.LazyConstructAndRegisterSingleton<ICollectionProvider, CollectionProvider>();            
            Mvx.LazyConstructAndRegisterSingleton<ILoginService, LoginService>();
            Mvx.LazyConstructAndRegisterSingleton<ISiteAuthorizationProvider, SiteAuthorizationProvider>();
        }
    }
}
