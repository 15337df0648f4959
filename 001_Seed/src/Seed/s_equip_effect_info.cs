/*
 * Exposes the s_equip_effect_info table as s_equip_effect_info_data records through one shared
 * instance, with the static wrappers calling getInstance, delegating to the s_static_info base and
 * casting results, and gen_item mapping one reader row to nine values, eight integers plus the
 * icon string.
 */
using System.Data;
using System.Collections.Generic;
using System.Text;

namespace Seed
{
    class s_equip_effect_info : s_static_info
    {
        public s_equip_effect_info()
        {
        }

        private static s_equip_effect_info mInstance = null;

        /// <summary>
        /// The first call creates the instance and assigns tableName; later calls return that same
        /// object.
        /// </summary>
        public static s_equip_effect_info getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new s_equip_effect_info();
                mInstance.tableName = "s_equip_effect_info";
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

        public static s_equip_effect_info_data GetDataById(int id)
        {
            // Null when the base result is null or is not an s_equip_effect_info_data.
            return getInstance()._GetDataById(id) as s_equip_effect_info_data;
        }

        public static List<s_equip_effect_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            // The base returns base-typed records; the loop below copies them into a new typed
            // list, casting each one and throwing on any other type.
            List<s_static_info_data> vals = getInstance()._GetDataByQuery(col, op, value);
            List<s_equip_effect_info_data> ret = new List<s_equip_effect_info_data>();
            foreach (s_equip_effect_info_data elem in vals)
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
            // The string column icon sits between the integer columns declare and feetType, so a
            // column that is added or moved must be matched at the same position in both this call
            // and the constructor.
            return new s_equip_effect_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("type")), dataReader.GetInt32(dataReader.GetOrdinal("parameter1")), dataReader.GetInt32(dataReader.GetOrdinal("type_declare")), dataReader.GetInt32(dataReader.GetOrdinal("profession")), dataReader.GetInt32(dataReader.GetOrdinal("parameter")), dataReader.GetInt32(dataReader.GetOrdinal("declare")), dataReader.GetString(dataReader.GetOrdinal("icon")), dataReader.GetInt32(dataReader.GetOrdinal("feetType")));
        }

        public class s_equip_effect_info_data : s_static_info_data
        {
            /// <summary>
            /// All fields are readonly and set once in the constructor; id is the field inherited
            /// from s_static_info_data.
            /// </summary>
            public readonly int type;
            public readonly int parameter1;
            public readonly int type_declare;
            public readonly int profession;
            public readonly int parameter;
            public readonly int declare;
            public readonly string icon;
            public readonly int feetType;

            public s_equip_effect_info_data(int id, int type, int parameter1, int type_declare, int profession, int parameter, int declare, string icon, int feetType)
            {
                this.id = id;
                this.type = type;
                this.parameter1 = parameter1;
                this.type_declare = type_declare;
                this.profession = profession;
                this.parameter = parameter;
                this.declare = declare;
                this.icon = icon;
                this.feetType = feetType;
            }
        }
    }
}
