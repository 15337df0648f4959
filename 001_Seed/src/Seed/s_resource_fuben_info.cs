/*
 * Maps rows of the SQLite table s_resource_fuben_info to immutable s_resource_fuben_info_data
 * objects holding name, showimages, describe, pvemap, dropout and requirdlevel. The static methods
 * share one lazily created instance through getInstance and delegate counting, lookup and loading
 * to the s_static_info base. gen_item reads one row by column name and builds the typed object.
 * GetDataByQuery copies the base's list into a list of that type.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    internal class s_resource_fuben_info : s_static_info
    {

        private static s_resource_fuben_info mInstance = null;

        public s_resource_fuben_info()
        {
        }

        public static s_resource_fuben_info getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new s_resource_fuben_info();
                mInstance.tableName = "s_resource_fuben_info";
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

        public static s_resource_fuben_info_data GetDataById(int id)
        {
            return getInstance()._GetDataById(id) as s_resource_fuben_info_data;
        }

        public static List<s_resource_fuben_info_data> GetDataByQuery(
            string[] col, 
            string[] op, 
            string[] value)
        {
            // The base returns its results as its own item type. The loop below casts each item to
            // this table's data type.
            List<s_static_info_data> xList = getInstance()._GetDataByQuery(col, op, value);
            List<s_resource_fuben_info_data> ret = new List<s_resource_fuben_info_data>();

            foreach (s_resource_fuben_info_data x in xList)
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

                // name and describe are read as ints. showimages, pvemap and dropout are read as
                // strings. The column name requirdlevel must stay spelled exactly as written,
                // because GetOrdinal looks it up by this string.
                return new s_resource_fuben_info_data(
                dataReader.GetInt32(dataReader.GetOrdinal("id")),
                dataReader.GetInt32(dataReader.GetOrdinal("name")),
                dataReader.GetString(dataReader.GetOrdinal("showimages")),
                dataReader.GetInt32(dataReader.GetOrdinal("describe")),
                dataReader.GetString(dataReader.GetOrdinal("pvemap")),
                dataReader.GetString(dataReader.GetOrdinal("dropout")),
                dataReader.GetInt32(dataReader.GetOrdinal("requirdlevel"))
                 );
        }




        public class s_resource_fuben_info_data:s_static_info_data
        {
                        public readonly int name;
            public readonly string showimages;
            public readonly int describe;
            /// <summary>
            /// pvemap and dropout are stored as single raw strings. No splitting or parsing happens
            /// in this class.
            /// </summary>
            public readonly string pvemap;
            public readonly string dropout;
            public readonly int requirdlevel;

            /// <summary>
            /// The parameter order must match gen_item's argument order. The same-typed pairs name
            /// and describe, and showimages, pvemap and dropout, would compile even if swapped.
            /// </summary>
            public s_resource_fuben_info_data(int id,
                            int name,
                string showimages,
                int describe,
                string pvemap,
                string dropout,
                int requirdlevel)
            {
                                this.id = id;
                this.name = name;
                this.showimages = showimages;
                this.describe = describe;
                this.pvemap = pvemap;
                this.dropout = dropout;
                this.requirdlevel = requirdlevel;

            }


        }


    }

}
