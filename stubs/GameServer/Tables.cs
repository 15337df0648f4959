// Stand-in for the game server: the game's own table rows (static.sql, the file the client's static.db is made
// from), loaded once into an in-memory database, so the answers use the ids and values the client reads too.
using System;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;

static class Tables
{
	static SqliteConnection db;

	// Each row as column -> value; the values are given as @p, @p1, @p2, ...
	public static List<Dictionary<string, object>> Rows(string sql, params object[] values)
	{
		lock (typeof(Tables))
		{
			if (db == null)
			{
				db = new SqliteConnection("URI=file::memory:");
				db.Open();
				Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "static.sql")));
			}
			using (SqliteCommand command = db.CreateCommand())
			{
				command.CommandText = sql;
				for (int i = 0; i < values.Length; i++)
					command.Parameters.AddWithValue(i == 0 ? "@p" : "@p" + i, values[i]);
				List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
				using (SqliteDataReader reader = command.ExecuteReader())
					while (reader.Read())
					{
						Dictionary<string, object> row = new Dictionary<string, object>();
						for (int c = 0; c < reader.FieldCount; c++)
							row[reader.GetName(c)] = reader.GetValue(c);
						rows.Add(row);
					}
				return rows;
			}
		}
	}

	public static int Int(object value)
	{
		return Convert.ToInt32(value);
	}

	static void Execute(string sql)
	{
		using (SqliteCommand command = db.CreateCommand())
		{
			command.CommandText = sql;
			command.ExecuteNonQuery();
		}
	}
}
