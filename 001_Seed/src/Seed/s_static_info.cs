using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    /// <summary>
    /// Base of the read-only tables of static.db. Each subclass names its table and builds its row
    /// type in gen_item; rows are kept in dataMap by id once read, and a query hands back the kept
    /// row where there is one.
    /// </summary>
    public abstract class s_static_info
    {
        public string tableName;
        public Dictionary<int, s_static_info_data> dataMap = new Dictionary<int, s_static_info_data>();

        public abstract s_static_info_data gen_item(SqliteDataReader dataReader);

        public int _GetDataCount()
        {
            return App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
        }

        public int _GetDataCount(string[] col, string[] op, string[] value)
        {
            return App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
        }

        /// <summary>
        /// Null when the table has no row with that id.
        /// </summary>
        public s_static_info_data _GetDataById(int id)
        {
            s_static_info_data data;
            if (!dataMap.TryGetValue(id, out data))
            {
                List<s_static_info_data> rows = _GetDataByQuery(new string[] { "id" }, new string[] { "==" }, new string[] { id.ToString() });
                data = rows.Count > 0 ? rows[0] : null;
            }
            return data;
        }

        public List<s_static_info_data> _GetDataByQuery(string[] col, string[] op, string[] value)
        {
            return Read(App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value));
        }

        public void _LoadAllData()
        {
            Read(App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName));
        }

        private List<s_static_info_data> Read(SqliteDataReader reader)
        {
            List<s_static_info_data> rows = new List<s_static_info_data>();
            using (reader)
            {
                while (reader.Read())
                {
                    s_static_info_data data = gen_item(reader);
                    s_static_info_data kept;
                    if (dataMap.TryGetValue(data.id, out kept))
                    {
                        data = kept;
                    }
                    else
                    {
                        dataMap.Add(data.id, data);
                    }
                    rows.Add(data);
                }
            }
            return rows;
        }
    }
}
