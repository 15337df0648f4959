/*
 * Turns rows of the SQLite table s_pvp_biwu_liansheng_info into read-only objects holding an id,
 * jifen and multi_language. Each static entry point resolves the single shared instance through
 * getInstance and then defers to the s_static_info base. gen_item reads one row by column name,
 * and GetDataByQuery casts the base's result list to this table's data type.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    internal class s_pvp_biwu_liansheng_info : s_static_info
    {

        private static s_pvp_biwu_liansheng_info mInstance = null;

        public s_pvp_biwu_liansheng_info()
        {
        }

        public static s_pvp_biwu_liansheng_info getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new s_pvp_biwu_liansheng_info();
                // This string literal is the only link between the class and its table. Renaming
                // the class leaves the table name unchanged.
                mInstance.tableName = "s_pvp_biwu_liansheng_info";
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

        public static s_pvp_biwu_liansheng_info_data GetDataById(int id)
        {
            return getInstance()._GetDataById(id) as s_pvp_biwu_liansheng_info_data;
        }

        public static List<s_pvp_biwu_liansheng_info_data> GetDataByQuery(
            string[] col, 
            string[] op, 
            string[] value)
        {
            List<s_static_info_data> xList = getInstance()._GetDataByQuery(col, op, value);
            List<s_pvp_biwu_liansheng_info_data> ret = new List<s_pvp_biwu_liansheng_info_data>();

            foreach (s_pvp_biwu_liansheng_info_data x in xList)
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

                // jifen is passed before multi_language, which matches the constructor's parameter
                // order. Both are ints, so swapping them would compile and silently store each
                // value in the other field.
                return new s_pvp_biwu_liansheng_info_data(
                dataReader.GetInt32(dataReader.GetOrdinal("id")),
                dataReader.GetInt32(dataReader.GetOrdinal("jifen")),
                dataReader.GetInt32(dataReader.GetOrdinal("multi_language"))
                 );
        }




        public class s_pvp_biwu_liansheng_info_data:s_static_info_data
        {
            public readonly int jifen;
            public readonly int multi_language;

            public s_pvp_biwu_liansheng_info_data(int id,
                int jifen,
                            int multi_language)
            {
                this.id = id;
                this.jifen = jifen;
                this.multi_language = multi_language;

            }


        }


    }

}
