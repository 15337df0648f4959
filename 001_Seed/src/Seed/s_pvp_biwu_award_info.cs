/*
 * Reads rows of the SQLite table s_pvp_biwu_award_info into read-only objects, each holding an id,
 * a level_min and level_max pair, and a package string. Every static method first calls
 * getInstance, so all callers share one lazily created instance whose tableName is set once. Each
 * call is then handed to the s_static_info base. gen_item is the override that turns one reader
 * row into an s_pvp_biwu_award_info_data. GetDataByQuery narrows the base's untyped list to that
 * type.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    internal class s_pvp_biwu_award_info : s_static_info
    {

        private static s_pvp_biwu_award_info mInstance = null;

        public s_pvp_biwu_award_info()
        {
        }

        /// <summary>
        /// The first call creates the instance and names its table. Every later call returns that
        /// same object, so tableName is never assigned again.
        /// </summary>
        public static s_pvp_biwu_award_info getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new s_pvp_biwu_award_info();
                mInstance.tableName = "s_pvp_biwu_award_info";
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

        public static s_pvp_biwu_award_info_data GetDataById(int id)
        {
            return getInstance()._GetDataById(id) as s_pvp_biwu_award_info_data;
        }

        public static List<s_pvp_biwu_award_info_data> GetDataByQuery(
            string[] col, 
            string[] op, 
            string[] value)
        {
            List<s_static_info_data> xList = getInstance()._GetDataByQuery(col, op, value);
            List<s_pvp_biwu_award_info_data> ret = new List<s_pvp_biwu_award_info_data>();

            // Because the loop variable has an explicit type, foreach casts each base item. An
            // item of any other type throws InvalidCastException; it is not skipped.
            foreach (s_pvp_biwu_award_info_data x in xList)
            {
                ret.Add(x);
            }
            return ret;
        }

        public static void LoadAllData()
        {
            getInstance()._LoadAllData();
        }


        /// <summary>
        /// Columns are found by name through GetOrdinal, so their order in the table does not
        /// matter, but each name must match exactly.
        /// </summary>
        public override s_static_info_data gen_item(SqliteDataReader dataReader)
        {

                return new s_pvp_biwu_award_info_data(
                dataReader.GetInt32(dataReader.GetOrdinal("id")),
                dataReader.GetInt32(dataReader.GetOrdinal("level_min")),
                dataReader.GetInt32(dataReader.GetOrdinal("level_max")),
                dataReader.GetString(dataReader.GetOrdinal("package"))
                 );
        }




        public class s_pvp_biwu_award_info_data:s_static_info_data
        {
                        public readonly int level_min;
            public readonly int level_max;
            public readonly string package;

            /// <summary>
            /// The values are stored as given. Nothing here checks that level_min is at most
            /// level_max.
            /// </summary>
            public s_pvp_biwu_award_info_data(int id,
                            int level_min,
                int level_max,
                string package)
            {
                                this.id = id;
                this.level_min = level_min;
                this.level_max = level_max;
                this.package = package;

            }


        }


    }

}
