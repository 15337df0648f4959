/*
 * Reads the SQLite table s_recharge_info into read-only s_recharge_info_data objects. Each holds a
 * type, icon, name, productdesc, bundleid, diamond, vipexp and extra values, and two float prices,
 * cost and cost1. getInstance supplies the single shared instance, tagged with the table name, and
 * every static method passes through it to the s_static_info base. gen_item converts one reader
 * row into a typed object, and the query wrapper casts the base's list to that type.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    internal class s_recharge_info : s_static_info
    {

        private static s_recharge_info mInstance = null;

        public s_recharge_info()
        {
        }

        public static s_recharge_info getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new s_recharge_info();
                mInstance.tableName = "s_recharge_info";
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
        /// The as cast returns null when the base has no object of this type for the id, so a
        /// missing id reaches the caller as null.
        /// </summary>
        public static s_recharge_info_data GetDataById(int id)
        {
            return getInstance()._GetDataById(id) as s_recharge_info_data;
        }

        public static List<s_recharge_info_data> GetDataByQuery(
            string[] col, 
            string[] op, 
            string[] value)
        {
            List<s_static_info_data> xList = getInstance()._GetDataByQuery(col, op, value);
            List<s_recharge_info_data> ret = new List<s_recharge_info_data>();

            foreach (s_recharge_info_data x in xList)
            {
                ret.Add(x);
            }
            return ret;
        }

        /// <summary>
        /// Forwards to _LoadAllData on the shared instance. Nothing else is done here.
        /// </summary>
        public static void LoadAllData()
        {
            getInstance()._LoadAllData();
        }


        public override s_static_info_data gen_item(SqliteDataReader dataReader)
        {

                // Eleven columns are read by name. cost and cost1 use GetFloat, name, icon and
                // bundleid use GetString, and the rest use GetInt32.
                return new s_recharge_info_data(
                dataReader.GetInt32(dataReader.GetOrdinal("id")),
                dataReader.GetInt32(dataReader.GetOrdinal("type")),
                dataReader.GetString(dataReader.GetOrdinal("icon")),
                dataReader.GetString(dataReader.GetOrdinal("name")),
                dataReader.GetInt32(dataReader.GetOrdinal("productdesc")),
                dataReader.GetString(dataReader.GetOrdinal("bundleid")),
                dataReader.GetInt32(dataReader.GetOrdinal("diamond")),
                dataReader.GetInt32(dataReader.GetOrdinal("vipexp")),
                dataReader.GetInt32(dataReader.GetOrdinal("extra")),
                dataReader.GetFloat(dataReader.GetOrdinal("cost")),
                dataReader.GetFloat(dataReader.GetOrdinal("cost1"))
                 );
        }




        public class s_recharge_info_data:s_static_info_data
        {
                        public readonly int type;
            public readonly string icon;
            public readonly string name;
            public readonly int productdesc;
            public readonly string bundleid;
            public readonly int diamond;
            /// <summary>
            /// diamond, vipexp and extra are kept as three separate ints. This code never combines
            /// them.
            /// </summary>
            public readonly int vipexp;
            public readonly int extra;
            /// <summary>
            /// cost and cost1 are floats, so a price such as 0.1 is held only approximately in
            /// binary. Comparing them for exact equality can fail.
            /// </summary>
            public readonly float cost;
            public readonly float cost1;

            public s_recharge_info_data(int id,
                            int type,
                string icon,
                string name,
                int productdesc,
                string bundleid,
                int diamond,
                int vipexp,
                int extra,
                float cost,
                float cost1)
            {
                                this.id = id;
                this.type = type;
                this.icon = icon;
                this.name = name;
                this.productdesc = productdesc;
                this.bundleid = bundleid;
                this.diamond = diamond;
                this.vipexp = vipexp;
                this.extra = extra;
                this.cost = cost;
                this.cost1 = cost1;

            }


        }


    }

}
