/*
 * Builds SQL text from quoted identifiers and numbered parameters and runs it on one lazily opened
 * connection. Every public call goes through Command, which first closes the reader left by the
 * previous Select. A reader returned by a read method is therefore usable only until the next call
 * on the same object. Queries return a live SqliteDataReader; writes return nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Mono.Data.Sqlite;

namespace Seed
{
    /// <summary>
    /// One SQLite database file. Table and column names come from the code; every value goes in as a
    /// parameter. The connection opens on first use and again after Close.
    /// </summary>
    class DbAccess
    {
        private string path;
        private SqliteConnection connection = null;
        /// <summary>
        /// The reader from the latest Select; this object owns it and closes it in Command or
        /// Close.
        /// </summary>
        private SqliteDataReader reader = null;

        public DbAccess(string path)
        {
            this.path = path;
        }

        public SqliteDataReader ReadFullTable(string table)
        {
            // A count of -1 tells Select to add no LIMIT clause.
            return Select(table, new string[] { "*" }, null, null, null, null, null, 0, -1);
        }

        public SqliteDataReader SelectWhere(string table, string[] items, string[] col, string[] op, string[] values)
        {
            return Select(table, items, col, op, values, null, null, 0, -1);
        }

        public SqliteDataReader SelectWhere(string table, string[] items, string[] col, string[] op, string[] values, string[] orderItem, string[] orderOp)
        {
            return Select(table, items, col, op, values, orderItem, orderOp, 0, -1);
        }

        public SqliteDataReader SelectWhere(string table, string[] items, string[] col, string[] op, string[] values, int start, int count)
        {
            return Select(table, items, col, op, values, null, null, start, count);
        }

        public SqliteDataReader SelectWhere(string table, string[] items, string[] col, string[] op, string[] values, string[] orderItem, string[] orderOp, int start, int count)
        {
            return Select(table, items, col, op, values, orderItem, orderOp, start, count);
        }

        public int GetRowCount(string table)
        {
            return GetRowCount(table, null, null, null);
        }

        public int GetRowCount(string table, string[] col, string[] op, string[] values)
        {
            // With no conditions this counts every row; with conditions, their parameters are
            // numbered from @p0 upward.
            StringBuilder sql = new StringBuilder("SELECT COUNT(*) FROM " + Name(table));
            SqliteCommand command = Command();
            Where(command, sql, col, op, values);
            command.CommandText = sql.ToString();
            // SQLite returns COUNT(*) as a 64-bit integer, which Convert.ToInt32 narrows; it
            // throws OverflowException above int.MaxValue.
            return Convert.ToInt32(command.ExecuteScalar());
        }

        public void InsertIntoSpecific(string table, string[] cols, string[] values)
        {
            SqliteCommand command = Command();
            string[] names = new string[cols.Length];
            string[] marks = new string[cols.Length];
            // cols and values pair by index: values must be at least as long as cols, and extra
            // values are ignored.
            for (int i = 0; i < cols.Length; i++)
            {
                names[i] = Name(cols[i]);
                marks[i] = Parameter(command, values[i]);
            }
            command.CommandText = "INSERT INTO " + Name(table) + " (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", marks) + ")";
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes the rows where every cols[i] equals values[i].
        /// </summary>
        public void Delete(string table, string[] cols, string[] values)
        {
            StringBuilder sql = new StringBuilder("DELETE FROM " + Name(table));
            SqliteCommand command = Command();
            // A null or empty cols makes Where add nothing, so every row of the table is deleted.
            Where(command, sql, cols, null, values);
            command.CommandText = sql.ToString();
            command.ExecuteNonQuery();
        }

        public void UpdateInto(string table, string[] cols, string[] values, string selectKey, string selectValue)
        {
            SqliteCommand command = Command();
            string[] sets = new string[cols.Length];
            for (int i = 0; i < cols.Length; i++)
            {
                // Parameters are numbered in the order they are added: two columns take @p0 and
                // @p1, and selectValue then becomes @p2.
                sets[i] = Name(cols[i]) + " = " + Parameter(command, values[i]);
            }
            command.CommandText = "UPDATE " + Name(table) + " SET " + string.Join(", ", sets) + " WHERE " + Name(selectKey) + " = " + Parameter(command, selectValue);
            command.ExecuteNonQuery();
        }

        public void DeleteContents(string table)
        {
            SqliteCommand command = Command();
            command.CommandText = "DELETE FROM " + Name(table);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Ends the last reader and closes the connection.
        /// </summary>
        public void Close()
        {
            if (reader != null)
            {
                reader.Close();
                reader = null;
            }
            if (connection != null)
            {
                connection.Close();
                connection = null;
            }
        }

        private SqliteDataReader Select(string table, string[] items, string[] col, string[] op, string[] values, string[] orderItem, string[] orderOp, int start, int count)
        {
            string[] names = new string[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                // Only a bare * is left unquoted; every other item is quoted as an identifier.
                names[i] = items[i] == "*" ? "*" : Name(items[i]);
            }
            StringBuilder sql = new StringBuilder("SELECT " + string.Join(", ", names) + " FROM " + Name(table));
            SqliteCommand command = Command();
            Where(command, sql, col, op, values);
            if (orderItem != null && orderItem.Length > 0)
            {
                sql.Append(" ORDER BY ");
                for (int i = 0; i < orderItem.Length; i++)
                {
                    // Each orderOp entry is appended after its column as given, for example ASC or
                    // DESC, so orderOp must be as long as orderItem.
                    sql.Append((i > 0 ? ", " : string.Empty) + Name(orderItem[i]) + " " + orderOp[i]);
                }
            }
            if (count >= 0)
            {
                // The limit parameters follow any WHERE parameters: with two conditions, start 20
                // and count 10 this appends LIMIT @p2 OFFSET @p3, which selects rows 21 to 30.
                sql.Append(" LIMIT " + Parameter(command, count) + " OFFSET " + Parameter(command, start));
            }
            command.CommandText = sql.ToString();
            // Kept in the field so that the next Command or Close can end it before the connection
            // is used again.
            reader = command.ExecuteReader();
            return reader;
        }

        /// <summary>
        /// Appends " WHERE c0 op0 @p0 AND c1 op1 @p1 ..."; a null op means "=" throughout.
        /// </summary>
        private void Where(SqliteCommand command, StringBuilder sql, string[] col, string[] op, string[] values)
        {
            if (col == null || col.Length == 0)
            {
                return;
            }
            for (int i = 0; i < col.Length; i++)
            {
                sql.Append(i == 0 ? " WHERE " : " AND ");
                // For example, col {level, name} with op {>=, =} gives WHERE "level" >= @p0 AND
                // "name" = @p1; op must be null or as long as col, and values at least as long as
                // col.
                sql.Append(Name(col[i]) + " " + (op == null ? "=" : op[i]) + " " + Parameter(command, values[i]));
            }
        }

        /// <summary>
        /// A command on the open connection; a reader still open from the last query is ended first.
        /// </summary>
        private SqliteCommand Command()
        {
            // A caller still reading the previous reader loses it at this point.
            if (reader != null)
            {
                reader.Close();
                reader = null;
            }
            if (connection == null)
            {
                // Opened on first use, and again after Close has set it to null; path is the
                // database file.
                connection = new SqliteConnection("URI=file:" + path);
                connection.Open();
            }
            return connection.CreateCommand();
        }

        private static string Parameter(SqliteCommand command, object value)
        {
            // Names follow the command's parameter count, so they are unique within one command
            // and restart at @p0 for the next one.
            string name = "@p" + command.Parameters.Count;
            command.Parameters.Add(new SqliteParameter(name, value));
            return name;
        }

        private static string Name(string name)
        {
            // Wraps the name in double quotes and doubles any quote inside it, so my"col becomes
            // "my""col" and is read as one identifier.
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }
}
