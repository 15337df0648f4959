/*
 * Turns rows of the SQLite table s_role_combo_info into immutable s_role_combo_info_data objects
 * with five ints: id, career, skillId, maxComboCount and ai. Each static method reaches the one
 * shared instance through getInstance and passes the call to the s_static_info base. gen_item
 * supplies the per-row mapping used to build typed objects. GetDataById and GetDataByQuery cast
 * the base's results to that type.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    internal class s_role_combo_info : s_static_info
    {

        private static s_role_combo_info mInstance = null;

        public s_role_combo_info()
        {
        }

        public static s_role_combo_info getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new s_role_combo_info();
                mInstance.tableName = "s_role_combo_info";
            }
            return mInstance;
        }
        public static int GetDataCount()
        {
            return getInstance()._GetDataCount();
        }

        /// <summary>
        /// The three filter arrays go to the base unchanged. This method adds no checking of its
        /// own.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            return getInstance()._GetDataCount(col, op, value);
        }

        public static s_role_combo_info_data GetDataById(int id)
        {
            return getInstance()._GetDataById(id) as s_role_combo_info_data;
        }

        public static List<s_role_combo_info_data> GetDataByQuery(
            string[] col, 
            string[] op, 
            string[] value)
        {
            List<s_static_info_data> xList = getInstance()._GetDataByQuery(col, op, value);
            List<s_role_combo_info_data> ret = new List<s_role_combo_info_data>();

            // Each item is cast to s_role_combo_info_data while it is copied into the new list.
            foreach (s_role_combo_info_data x in xList)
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

                // All five columns are ints, so the compiler cannot catch two of them passed in
                // the wrong order. The order here must match the constructor.
                return new s_role_combo_info_data(
                dataReader.GetInt32(dataReader.GetOrdinal("id")),
                dataReader.GetInt32(dataReader.GetOrdinal("career")),
                dataReader.GetInt32(dataReader.GetOrdinal("skillId")),
                dataReader.GetInt32(dataReader.GetOrdinal("maxComboCount")),
                dataReader.GetInt32(dataReader.GetOrdinal("ai"))
                 );
        }




        public class s_role_combo_info_data:s_static_info_data
        {
                        public readonly int career;
            public readonly int skillId;
            /// <summary>
            /// maxComboCount is stored as read. No bound is applied here.
            /// </summary>
            public readonly int maxComboCount;
            public readonly int ai;

            public s_role_combo_info_data(int id,
                            int career,
                int skillId,
                int maxComboCount,
                int ai)
            {
                                this.id = id;
                this.career = career;
                this.skillId = skillId;
                this.maxComboCount = maxComboCount;
                this.ai = ai;

            }


        }


    }

}
