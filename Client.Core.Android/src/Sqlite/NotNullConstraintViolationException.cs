/*
 * Represents a SQLite NOT NULL constraint failure. When given the table mapping and the object, it
 * lists the mapped columns that are not nullable but hold null on that object. Instances are
 * created through the static New factories, because the constructors are protected.
 */
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Info = SQLite.TableMapping;
using SQLite3 = SQLite.SQLite3;

namespace Sqlite
{
    public class NotNullConstraintViolationException : SQLiteException
    {
        public IEnumerable<Info.Column> Columns { get; protected set; }

        protected NotNullConstraintViolationException (SQLite3.Result r, string message)
            : this (r, message, null, null)
        {
        }

        protected NotNullConstraintViolationException (SQLite3.Result r, string message, TableMapping mapping, object obj)
            : base (r, message)
        {
            // Without both mapping and object, Columns stays null. The query is deferred, so it
            // reads the object's values only when enumerated.
            if (mapping != null && obj != null)
                this.Columns = from c in mapping.Columns
                    where !c.IsNullable && c.GetValue (obj) == null
                    select c;
        }

        /// <summary>
        /// new hides the base factory so that this call returns the subtype.
        /// </summary>
        public static new NotNullConstraintViolationException New (SQLite3.Result r, string message)
        {
            return new NotNullConstraintViolationException (r, message);
        }

        public static NotNullConstraintViolationException New (SQLite3.Result r, string message, TableMapping mapping, object obj)
        {
            return new NotNullConstraintViolationException (r, message, mapping, obj);
        }

        /// <summary>
        /// Copies the result code and message from an existing exception rather than keeping that
        /// exception as the inner one.
        /// </summary>
        public static NotNullConstraintViolationException New (SQLiteException exception, TableMapping mapping, object obj)
        {
            return new NotNullConstraintViolationException (exception.Result, exception.Message, mapping, obj);
        }
    }
}
