using Cirrious.CrossCore;
using Client.Core.Portable.Interfaces.Cache;
using Client.Tests.Support;
using Portable.Core.Models;

namespace Client.Tests.DeviceCore
{
    internal static class CachedCollection
    {
        /// <summary>The app's cache, opened as its jobs open it.</summary>
        public static ICacheContext Cache(this AppServices app)
        {
            return Mvx.Resolve<ICacheContextFactory>().Create();
        }

        /// <summary>Signs anna in and caches her subscription s1 (with its software key), lease l1 and catalogue item c1.</summary>
        public static AppServices WithCollection(this AppServices app)
        {
            app.SignedIn();
            using (var cache = app.Cache())
            {
                cache.SaveSubscription(new Subscription { Id = "s1", Name = "City library" }, "SFW_K1", new byte[] { 1, 2 });
                cache.SaveLease(new Lease { Id = "l1", CatalogId = "c1", BeginDate = 1704067200, Period = 3650 }, "s1");
                cache.SaveContentItem(new ContentItem { Id = "c1", Title = "A Winter Garden", Authors = new[] { "Ida Sand" } }, "l1", new byte[] { 7 });
            }
            return app;
        }
    }
}
