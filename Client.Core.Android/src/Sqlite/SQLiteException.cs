/*
 * Carries the SQLite result code together with the message. The constructor is protected, so
 * instances come from New or from subclasses.
 */
using System;
using SQLite3 = SQLite.SQLite3;

namespace Sqlite
{
    public class SQLiteException : Exception
    {
        public SQLite3.Result Result { get; private set; }

        protected SQLiteException (SQLite3.Result r,string message) : base(message)
        {
            Result = r;
        }

        public static SQLiteException New (SQLite3.Result r, string message)
        {
            return new SQLiteException (r, message);
        }
    }
}
