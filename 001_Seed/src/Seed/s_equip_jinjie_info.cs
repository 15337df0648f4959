/*
 * Gives static typed access to the s_equip_jinjie_info table: getInstance supplies the single
 * named instance, the wrappers delegate to s_static_info, and gen_item maps a row's six integer
 * columns to an s_equip_jinjie_info_data record.
 */
using System.Data;
using System.Collections.Generic;

namespace Seed
{
    class s_equip_jinjie_info : s_static_info
    {
        public s_equip_jinjie_info()
        {
        }

        private static s_equip_jinjie_info mInstance = null;

        /// <summary>
        /// The instance and its tableName are set up together on the first call of any wrapper.
        /// </summary>
        public static s_equip_jinjie_info getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new s_equip_jinjie_info();
                mInstance.tableName = "s_equip_jinjie_info";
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

        public static s_equip_jinjie_info_data GetDataById(int id)
        {
            // Yields null, not an exception, when the base result is missing or of another type.
            return getInstance()._GetDataById(id) as s_equip_jinjie_info_data;
        }

        public static List<s_equip_jinjie_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            List<s_static_info_data> vals = getInstance()._GetDataByQuery(col, op, value);
            List<s_equip_jinjie_info_data> ret = new List<s_equip_jinjie_info_data>();
            // The typed foreach casts, so an unexpected record type throws; an empty base list
            // returns an empty list.
            foreach (s_equip_jinjie_info_data elem in vals)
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
            // All six columns are integers, so reading them in any order other than the
            // constructor's id, zhiye, buwei, dangci, exp, id_jinjie compiles without error but
            // fills the wrong fields.
            return new s_equip_jinjie_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("zhiye")), dataReader.GetInt32(dataReader.GetOrdinal("buwei")), dataReader.GetInt32(dataReader.GetOrdinal("dangci")), dataReader.GetInt32(dataReader.GetOrdinal("exp")), dataReader.GetInt32(dataReader.GetOrdinal("id_jinjie")));
        }

        public class s_equip_jinjie_info_data : s_static_info_data
        {
            /// <summary>
            /// These fields are readonly and assigned only by the constructor.
            /// </summary>
            public readonly int zhiye;
            public readonly int buwei;
            public readonly int dangci;
            public readonly int exp;
            public readonly int id_jinjie;

            public s_equip_jinjie_info_data(int id, int zhiye, int buwei, int dangci, int exp, int id_jinjie)
            {
                this.id = id;
                this.zhiye = zhiye;
                this.buwei = buwei;
                this.dangci = dangci;
                this.exp = exp;
                this.id_jinjie = id_jinjie;
            }
        }
    }
}
