namespace Sqlite
{
    /// <summary>
    /// The database connection of the served sqlite-net package under this namespace.
    /// </summary>
    public class SQLiteConnection : SQLite.SQLiteConnection
    {
        public SQLiteConnection(string databasePath)
            : base(databasePath)
        {
        }

        public SQLiteConnection(string databasePath, bool storeDateTimeAsTicks)
            : base(databasePath, storeDateTimeAsTicks)
        {
        }
    }
}
