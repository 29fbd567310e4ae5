using System;

namespace Sqlite
{
    /// <summary>
    /// The table mapping of the served sqlite-net package under this namespace.
    /// </summary>
    public class TableMapping : SQLite.TableMapping
    {
        public TableMapping(Type type)
            : base(type)
        {
        }
    }
}
