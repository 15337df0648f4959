/*
 * Reads the SQLite table s_resources_info into read-only objects that each hold an id, a type, an
 * icon string and a name stored as an int. All static methods use the single instance from
 * getInstance, whose tableName is set on creation, and forward to the s_static_info base. gen_item
 * is the row reader, and the query wrapper returns a freshly built typed list.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    internal class s_resources_info : s_static_info
    {

        private static s_resources_info mInstance = null;

        public s_resources_info()
        {
        }

        public static s_resources_info getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new s_resources_info();
                mInstance.tableName = "s_resources_info";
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

        public static s_resources_info_data GetDataById(int id)
        {
            return getInstance()._GetDataById(id) as s_resources_info_data;
        }

        public static List<s_resources_info_data> GetDataByQuery(
            string[] col, 
            string[] op, 
            string[] value)
        {
            List<s_static_info_data> xList = getInstance()._GetDataByQuery(col, op, value);
            List<s_resources_info_data> ret = new List<s_resources_info_data>();

            // The explicit loop type casts each base item. An item of a different type throws; it
            // is not dropped.
            foreach (s_resources_info_data x in xList)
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

                // Four columns are read by name. The icon string sits between the ints type and
                // name, in the same order as the constructor's parameters.
                return new s_resources_info_data(
                dataReader.GetInt32(dataReader.GetOrdinal("id")),
                dataReader.GetInt32(dataReader.GetOrdinal("type")),
                dataReader.GetString(dataReader.GetOrdinal("icon")),
                dataReader.GetInt32(dataReader.GetOrdinal("name"))
                 );
        }




        public class s_resources_info_data:s_static_info_data
        {
                        public readonly int type;
            public readonly string icon;
            /// <summary>
            /// name is held as an int, exactly as read with GetInt32.
            /// </summary>
            public readonly int name;

            public s_resources_info_data(int id,
                            int type,
                string icon,
                int name)
            {
                                this.id = id;
                this.type = type;
                this.icon = icon;
                this.name = name;

            }


        }


    }

}
