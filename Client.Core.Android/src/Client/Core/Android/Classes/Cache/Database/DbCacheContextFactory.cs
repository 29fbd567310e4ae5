/*
 * Builds a new DbCacheContext on each call through MvvmCross IoC, which supplies the constructor
 * arguments from registered services.
 */
using Client.Core.Portable.Interfaces.Cache;
using Cirrious.CrossCore;

namespace Client.Core.Android.Classes.Cache.Database
{
    public class DbCacheContextFactory: ICacheContextFactory
    {
        public ICacheContext Create()
        {
            return Mvx.IocConstruct<DbCacheContext>();
        }
    }
}
