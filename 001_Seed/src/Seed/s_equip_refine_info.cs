/*
 * Maps the s_equip_refine_info table to s_equip_refine_info_data records through a lazily built
 * shared instance: each static method forwards to s_static_info through getInstance, and gen_item
 * reads nine columns of one row, with icon as the only string.
 */
using System.Data;
using System.Collections.Generic;
using System.Text;

namespace Seed
{
    class s_equip_refine_info : s_static_info
    {
        /// <summary>
        /// No tableName is set here; getInstance assigns it.
        /// </summary>
        public s_equip_refine_info()
        {
        }

        private static s_equip_refine_info mInstance = null;

        /// <summary>
        /// Assigns tableName only when it creates the instance, so the name is in place before any
        /// base method runs through these wrappers.
        /// </summary>
        public static s_equip_refine_info getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new s_equip_refine_info();
                mInstance.tableName = "s_equip_refine_info";
            }
            return mInstance;
        }

        public static int GetDataCount()
        {
            return getInstance()._GetDataCount();
        }

        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            // Forwards the filter arrays unchanged to the base count.
            return getInstance()._GetDataCount(col, op, value);
        }

        public static s_equip_refine_info_data GetDataById(int id)
        {
            // The as cast gives null for a missing record or for a record of another type.
            return getInstance()._GetDataById(id) as s_equip_refine_info_data;
        }

        public static List<s_equip_refine_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            List<s_static_info_data> vals = getInstance()._GetDataByQuery(col, op, value);
            List<s_equip_refine_info_data> ret = new List<s_equip_refine_info_data>();
            // The cast happens per element in the loop, so a record of another type throws
            // InvalidCastException.
            foreach (s_equip_refine_info_data elem in vals)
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
            // Values are read by column name and passed in constructor order: id, requireCareer,
            // type, level, exp, icon, icon_number, properties, value. Only icon uses GetString;
            // the others use GetInt32.
            return new s_equip_refine_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("requireCareer")), dataReader.GetInt32(dataReader.GetOrdinal("type")), dataReader.GetInt32(dataReader.GetOrdinal("level")), dataReader.GetInt32(dataReader.GetOrdinal("exp")), dataReader.GetString(dataReader.GetOrdinal("icon")), dataReader.GetInt32(dataReader.GetOrdinal("icon_number")), dataReader.GetInt32(dataReader.GetOrdinal("properties")), dataReader.GetInt32(dataReader.GetOrdinal("value")));
        }

        public class s_equip_refine_info_data : s_static_info_data
        {
            public readonly int requireCareer;
            public readonly int type;
            public readonly int level;
            public readonly int exp;
            public readonly string icon;
            public readonly int icon_number;
            /// <summary>
            /// properties and value are plain integers read straight from their columns.
            /// </summary>
            public readonly int properties;
            public readonly int value;

            public s_equip_refine_info_data(int id, int requireCareer, int type, int level, int exp, string icon, int icon_number, int properties, int value)
            {
                this.id = id;
                this.requireCareer = requireCareer;
                this.type = type;
                this.level = level;
                this.exp = exp;
                this.icon = icon;
                this.icon_number = icon_number;
                this.properties = properties;
                this.value = value;
            }
        }
    }
}
