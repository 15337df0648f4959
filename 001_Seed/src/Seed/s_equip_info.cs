/*
 * Provides static, typed access to the s_equip_info table through a single lazily created instance
 * that forwards every call to the s_static_info base and casts lookup results to
 * s_equip_info_data, with gen_item building each record from eleven named columns: five integers,
 * five strings and a final integer, fighting.
 */
using System.Data;
using System.Collections.Generic;
using System.Text;

namespace Seed
{
    class s_equip_info : s_static_info
    {
        /// <summary>
        /// tableName stays unset unless the instance comes from getInstance.
        /// </summary>
        public s_equip_info()
        {
        }

        private static s_equip_info mInstance = null;

        /// <summary>
        /// Because tableName is set only inside the null check, it is assigned once, when the
        /// instance is first made.
        /// </summary>
        public static s_equip_info getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new s_equip_info();
                mInstance.tableName = "s_equip_info";
            }
            return mInstance;
        }

        public static int GetDataCount()
        {
            return getInstance()._GetDataCount();
        }

        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            // col, op and value reach the base unchanged; this method adds no checks of its own.
            return getInstance()._GetDataCount(col, op, value);
        }

        public static s_equip_info_data GetDataById(int id)
        {
            // The as cast returns null both when the base has no record and when it returns a
            // different subtype.
            return getInstance()._GetDataById(id) as s_equip_info_data;
        }

        public static List<s_equip_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            List<s_static_info_data> vals = getInstance()._GetDataByQuery(col, op, value);
            List<s_equip_info_data> ret = new List<s_equip_info_data>();
            // Each base record is cast as the loop runs; any element that is not an
            // s_equip_info_data throws InvalidCastException.
            foreach (s_equip_info_data elem in vals)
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
            // Reads by column name, using GetInt32 for the integer columns and GetString for
            // icons, iconColor, iconGrey, additionProperties and additionValues; the constructor
            // expects the values in exactly this order.
            return new s_equip_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("profession")), dataReader.GetInt32(dataReader.GetOrdinal("bigType")), dataReader.GetInt32(dataReader.GetOrdinal("smallType")), dataReader.GetInt32(dataReader.GetOrdinal("powerLv")), dataReader.GetString(dataReader.GetOrdinal("icons")), dataReader.GetString(dataReader.GetOrdinal("iconColor")), dataReader.GetString(dataReader.GetOrdinal("iconGrey")), dataReader.GetString(dataReader.GetOrdinal("additionProperties")), dataReader.GetString(dataReader.GetOrdinal("additionValues")), dataReader.GetInt32(dataReader.GetOrdinal("fighting")));
        }

        public class s_equip_info_data : s_static_info_data
        {
            public readonly int profession;
            public readonly int bigType;
            public readonly int smallType;
            public readonly int powerLv;
            /// <summary>
            /// The string fields hold the raw column text unchanged.
            /// </summary>
            public readonly string icons;
            public readonly string iconColor;
            public readonly string iconGrey;
            public readonly string additionProperties;
            public readonly string additionValues;
            public readonly int fighting;

            public s_equip_info_data(int id, int profession, int bigType, int smallType, int powerLv, string icons, string iconColor, string iconGrey, string additionProperties, string additionValues, int fighting)
            {
                this.id = id;
                this.profession = profession;
                this.bigType = bigType;
                this.smallType = smallType;
                this.powerLv = powerLv;
                this.icons = icons;
                this.iconColor = iconColor;
                this.iconGrey = iconGrey;
                this.additionProperties = additionProperties;
                this.additionValues = additionValues;
                this.fighting = fighting;
            }
        }
    }
}
