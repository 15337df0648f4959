/*
 * Reads the SQLite table s_role_properties_info into immutable s_role_properties_info_data objects
 * holding career, level, movementSpeed, criticalStrikeHurt, a dropPacket string and fighting. The
 * static methods reach one lazily built instance through getInstance and delegate to the
 * s_static_info base. gen_item is this table's row-to-object mapping. The lookup wrappers cast the
 * base's results to the typed class.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    internal class s_role_properties_info : s_static_info
    {

        private static s_role_properties_info mInstance = null;

        public s_role_properties_info()
        {
        }

        public static s_role_properties_info getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new s_role_properties_info();
                mInstance.tableName = "s_role_properties_info";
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

        /// <summary>
        /// The as cast returns null when the base returns null or an object of another type, so
        /// callers must handle a null result.
        /// </summary>
        public static s_role_properties_info_data GetDataById(int id)
        {
            return getInstance()._GetDataById(id) as s_role_properties_info_data;
        }

        public static List<s_role_properties_info_data> GetDataByQuery(
            string[] col, 
            string[] op, 
            string[] value)
        {
            List<s_static_info_data> xList = getInstance()._GetDataByQuery(col, op, value);
            List<s_role_properties_info_data> ret = new List<s_role_properties_info_data>();

            foreach (s_role_properties_info_data x in xList)
            {
                ret.Add(x);
            }
            return ret;
        }

        public static void LoadAllData()
        {
            getInstance()._LoadAllData();
        }


        public override s_static_info_data gen_item(SqliteDataReader dataReader)
        {

                // Seven columns are read by name. dropPacket is the only string, and every other
                // column is an int read with GetInt32.
                return new s_role_properties_info_data(
                dataReader.GetInt32(dataReader.GetOrdinal("id")),
                dataReader.GetInt32(dataReader.GetOrdinal("career")),
                dataReader.GetInt32(dataReader.GetOrdinal("level")),
                dataReader.GetInt32(dataReader.GetOrdinal("movementSpeed")),
                dataReader.GetInt32(dataReader.GetOrdinal("criticalStrikeHurt")),
                dataReader.GetString(dataReader.GetOrdinal("dropPacket")),
                dataReader.GetInt32(dataReader.GetOrdinal("fighting"))
                 );
        }




        public class s_role_properties_info_data:s_static_info_data
        {
                        public readonly int career;
            public readonly int level;
            public readonly int movementSpeed;
            public readonly int criticalStrikeHurt;
            /// <summary>
            /// dropPacket is kept as the raw column string. Nothing in this class parses it.
            /// </summary>
            public readonly string dropPacket;
            public readonly int fighting;

            /// <summary>
            /// The constructor parameters follow gen_item's argument order. The int values career,
            /// level, movementSpeed and criticalStrikeHurt would compile even if swapped.
            /// </summary>
            public s_role_properties_info_data(int id,
                            int career,
                int level,
                int movementSpeed,
                int criticalStrikeHurt,
                string dropPacket,
                int fighting)
            {
                                this.id = id;
                this.career = career;
                this.level = level;
                this.movementSpeed = movementSpeed;
                this.criticalStrikeHurt = criticalStrikeHurt;
                this.dropPacket = dropPacket;
                this.fighting = fighting;

            }


        }


    }

}
