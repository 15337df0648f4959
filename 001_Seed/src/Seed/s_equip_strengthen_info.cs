/*
 * Provides the s_equip_strengthen_info table as s_equip_strengthen_info_data records: a lazily
 * created instance carries the table name, static wrappers forward to s_static_info and cast
 * results, and gen_item reads seven integer columns by name from one row.
 */
using System.Data;
using System.Collections.Generic;

namespace Seed
{
    class s_equip_strengthen_info : s_static_info
    {
        public s_equip_strengthen_info()
        {
        }

        private static s_equip_strengthen_info mInstance = null;

        /// <summary>
        /// The first call creates the instance and sets tableName; later calls reuse it.
        /// </summary>
        public static s_equip_strengthen_info getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new s_equip_strengthen_info();
                mInstance.tableName = "s_equip_strengthen_info";
            }
            return mInstance;
        }

        public static int GetDataCount()
        {
            return getInstance()._GetDataCount();
        }

        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            // Passes the three arrays straight through to the base filtered count.
            return getInstance()._GetDataCount(col, op, value);
        }

        public static s_equip_strengthen_info_data GetDataById(int id)
        {
            // Null when the base returns null or a different record type.
            return getInstance()._GetDataById(id) as s_equip_strengthen_info_data;
        }

        public static List<s_equip_strengthen_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            List<s_static_info_data> vals = getInstance()._GetDataByQuery(col, op, value);
            List<s_equip_strengthen_info_data> ret = new List<s_equip_strengthen_info_data>();
            // Each element is cast as the loop iterates, so an unexpected type throws
            // InvalidCastException.
            foreach (s_equip_strengthen_info_data elem in vals)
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
            // The column names here are the lowercase bigtype and smalltype and must match the
            // table exactly; all seven reads are integers, so their order must track the
            // constructor's parameters, or values land in the wrong fields with no compile error.
            return new s_equip_strengthen_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("level")), dataReader.GetInt32(dataReader.GetOrdinal("bigtype")), dataReader.GetInt32(dataReader.GetOrdinal("smalltype")), dataReader.GetInt32(dataReader.GetOrdinal("gold")), dataReader.GetInt32(dataReader.GetOrdinal("item")), dataReader.GetInt32(dataReader.GetOrdinal("itemquantity")));
        }

        public class s_equip_strengthen_info_data : s_static_info_data
        {
            public readonly int level;
            public readonly int bigtype;
            public readonly int smalltype;
            /// <summary>
            /// gold, item and itemquantity keep the raw integers from the row.
            /// </summary>
            public readonly int gold;
            public readonly int item;
            public readonly int itemquantity;

            public s_equip_strengthen_info_data(int id, int level, int bigtype, int smalltype, int gold, int item, int itemquantity)
            {
                this.id = id;
                this.level = level;
                this.bigtype = bigtype;
                this.smalltype = smalltype;
                this.gold = gold;
                this.item = item;
                this.itemquantity = itemquantity;
            }
        }
    }
}
