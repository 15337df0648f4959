/*
 * Gives typed static access to the s_equip_baoshi_info table: every static method gets the one
 * shared instance from getInstance, forwards to the matching s_static_info method, and narrows
 * results to s_equip_baoshi_info_data, whose four integer fields gen_item fills from one reader
 * row.
 */
using System.Data;
using System.Collections.Generic;

namespace Seed
{
    class s_equip_baoshi_info : s_static_info
    {
        public s_equip_baoshi_info()
        {
        }

        private static s_equip_baoshi_info mInstance = null;

        /// <summary>
        /// Creates the shared instance lazily and sets tableName before the first return, so all
        /// the wrappers below reach the same named instance.
        /// </summary>
        public static s_equip_baoshi_info getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new s_equip_baoshi_info();
                mInstance.tableName = "s_equip_baoshi_info";
            }
            return mInstance;
        }

        public static int GetDataCount()
        {
            return getInstance()._GetDataCount();
        }

        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            return getInstance()._GetDataCount(col, op, value);
        }

        public static s_equip_baoshi_info_data GetDataById(int id)
        {
            // The as cast gives null when no record comes back or when the record is of another
            // type.
            return getInstance()._GetDataById(id) as s_equip_baoshi_info_data;
        }

        public static List<s_equip_baoshi_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            List<s_static_info_data> vals = getInstance()._GetDataByQuery(col, op, value);
            List<s_equip_baoshi_info_data> ret = new List<s_equip_baoshi_info_data>();
            // The typed loop casts each element, so a record of another type throws
            // InvalidCastException; an empty query yields an empty list.
            foreach (s_equip_baoshi_info_data elem in vals)
            {
                ret.Add(elem);
            }
            return ret;
        }
        public static void LoadAllData()
        {
            getInstance()._LoadAllData();
        }

        public override s_static_info_data gen_item(Mono.Data.Sqlite.SqliteDataReader dataReader)
        {
            // Columns are looked up by name, so their order in the table does not matter, but the
            // values must follow the constructor order id, type, weizhi, open_level.
            return new s_equip_baoshi_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("type")), dataReader.GetInt32(dataReader.GetOrdinal("weizhi")), dataReader.GetInt32(dataReader.GetOrdinal("open_level")));
        }

        public class s_equip_baoshi_info_data : s_static_info_data
        {
            public readonly int type;
            public readonly int weizhi;
            public readonly int open_level;

            public s_equip_baoshi_info_data(int id, int type, int weizhi, int open_level)
            {
                this.id = id;
                this.type = type;
                this.weizhi = weizhi;
                this.open_level = open_level;
            }
        }
    }
}
