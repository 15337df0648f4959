/*
 * Wraps the s_equip_dujin_info table in one lazily created shared instance. Its static methods
 * forward counts, id lookups, filtered queries and full loads to the s_static_info base, casting
 * what comes back to s_equip_dujin_info_data. gen_item builds each record from ten columns of the
 * current reader row, seven integers then three strings, held in readonly fields.
 */
using System.Data;
using System.Collections.Generic;
using System.Text;

namespace Seed
{
    class s_equip_dujin_info : s_static_info
    {
        /// <summary>
        /// Does not set tableName; only getInstance does, so an instance built directly with new
        /// lacks this table name.
        /// </summary>
        public s_equip_dujin_info()
        {
        }

        private static s_equip_dujin_info mInstance = null;

        /// <summary>
        /// Sets tableName only when it creates the instance, which happens on the first call to any
        /// static method here.
        /// </summary>
        public static s_equip_dujin_info getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new s_equip_dujin_info();
                mInstance.tableName = "s_equip_dujin_info";
            }
            return mInstance;
        }

        public static int GetDataCount()
        {
            return getInstance()._GetDataCount();
        }

        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            // The three arrays pass through unchanged; how they combine into a filter is decided
            // by the base _GetDataCount.
            return getInstance()._GetDataCount(col, op, value);
        }

        public static s_equip_dujin_info_data GetDataById(int id)
        {
            // Returns null through the as cast if the base finds nothing or returns another record
            // type.
            return getInstance()._GetDataById(id) as s_equip_dujin_info_data;
        }

        public static List<s_equip_dujin_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            List<s_static_info_data> vals = getInstance()._GetDataByQuery(col, op, value);
            List<s_equip_dujin_info_data> ret = new List<s_equip_dujin_info_data>();
            // The foreach casts each element, so a record of the wrong type throws instead of
            // being dropped.
            foreach (s_equip_dujin_info_data elem in vals)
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
            // Argument order must match the constructor: id and the six other integer columns
            // first, then type, item and value as strings; swapping two integer reads still
            // compiles but stores the values in the wrong fields.
            return new s_equip_dujin_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("level")), dataReader.GetInt32(dataReader.GetOrdinal("profession")), dataReader.GetInt32(dataReader.GetOrdinal("part")), dataReader.GetInt32(dataReader.GetOrdinal("image")), dataReader.GetInt32(dataReader.GetOrdinal("target")), dataReader.GetInt32(dataReader.GetOrdinal("percentage")), dataReader.GetString(dataReader.GetOrdinal("type")), dataReader.GetString(dataReader.GetOrdinal("item")), dataReader.GetString(dataReader.GetOrdinal("value")));
        }

        public class s_equip_dujin_info_data : s_static_info_data
        {
            public readonly int level;
            public readonly int profession;
            public readonly int part;
            public readonly int image;
            public readonly int target;
            public readonly int percentage;
            public readonly string type;
            public readonly string item;
            public readonly string value;

            public s_equip_dujin_info_data(int id, int level, int profession, int part, int image, int target, int percentage, string type, string item, string value)
            {
                this.id = id;
                this.level = level;
                this.profession = profession;
                this.part = part;
                this.image = image;
                this.target = target;
                this.percentage = percentage;
                this.type = type;
                this.item = item;
                this.value = value;
            }
        }
    }
}
