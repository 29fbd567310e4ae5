/*
 * Creates the cache database's Subscription, ContentItem, Lease and Bundle tables at the given
 * path using a short-lived connection, adding any tables that are missing.
 */
using Client.Core.Android.Classes.Cache.Database.Entities;
using SQLite;

namespace Client.Core.Android.Classes.Cache.Database
{
    public static class DbCache
    {
        public static void CreateIfNotExist(string databaseFilePath)
        {
            using (var db = new SQLiteConnection(databaseFilePath, false))
            {
                db.CreateTable<DbSubscription>();
                db.CreateTable<DbContentItem>();
                db.CreateTable<DbLease>();
                db.CreateTable<DbBundle>();
            }
        }
    }
}
