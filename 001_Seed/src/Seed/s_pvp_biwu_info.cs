/*
 * Maps rows of the SQLite table s_pvp_biwu_info to immutable s_pvp_biwu_info_data objects that
 * carry multi_language, allwin_number, rank and title. The static methods reach one shared
 * instance through getInstance, which tags it with its table name, and then forward to the
 * s_static_info base. gen_item builds one typed object per reader row. Callers get results either
 * singly by id or as a list copied from the base's query result.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    internal class s_pvp_biwu_info : s_static_info
    {

        private static s_pvp_biwu_info mInstance = null;

        public s_pvp_biwu_info()
        {
        }

        public static s_pvp_biwu_info getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new s_pvp_biwu_info();
                mInstance.tableName = "s_pvp_biwu_info";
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
        /// The as cast gives null instead of throwing when the base returns null or an object of
        /// another type, so callers must check the result for null.
        /// </summary>
        public static s_pvp_biwu_info_data GetDataById(int id)
        {
            return getInstance()._GetDataById(id) as s_pvp_biwu_info_data;
        }

        public static List<s_pvp_biwu_info_data> GetDataByQuery(
            string[] col, 
            string[] op, 
            string[] value)
        {
            List<s_static_info_data> xList = getInstance()._GetDataByQuery(col, op, value);
            // A new list is built on every call, so a caller can add to it or remove from it
            // without touching the list the base returned.
            List<s_pvp_biwu_info_data> ret = new List<s_pvp_biwu_info_data>();

            foreach (s_pvp_biwu_info_data x in xList)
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

                // rank and title are kept as the strings read from the row, and multi_language and
                // allwin_number as ints. None of these values is parsed or checked here.
                return new s_pvp_biwu_info_data(
                dataReader.GetInt32(dataReader.GetOrdinal("id")),
                dataReader.GetInt32(dataReader.GetOrdinal("multi_language")),
                dataReader.GetInt32(dataReader.GetOrdinal("allwin_number")),
                dataReader.GetString(dataReader.GetOrdinal("rank")),
                dataReader.GetString(dataReader.GetOrdinal("title"))
                 );
        }




        public class s_pvp_biwu_info_data:s_static_info_data
        {
            public readonly int multi_language;
            public readonly int allwin_number;
            public readonly string rank;
            public readonly string title;

            /// <summary>
            /// The parameter order must match the argument order in gen_item. multi_language and
            /// allwin_number are both ints, so swapping them would still compile and would mix
            /// their values.
            /// </summary>
            public s_pvp_biwu_info_data(int id,
                            int multi_language,
                int allwin_number,
                string rank,
                string title)
            {
                this.id = id;
                this.multi_language = multi_language;
                this.allwin_number = allwin_number;
                this.rank = rank;
                this.title = title;

            }


        }


    }

}
