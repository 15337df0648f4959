/*
 * Serves the s_equip_refinement_info table through one shared instance: static methods call
 * getInstance, delegate to the s_static_info base and cast to s_equip_refinement_info_data, whose
 * four integer fields gen_item fills from a reader row.
 */
using System.Data;
using System.Collections.Generic;

namespace Seed
{
    class s_equip_refinement_info : s_static_info
    {
        public s_equip_refinement_info()
        {
        }

        private static s_equip_refinement_info mInstance = null;

        /// <summary>
        /// Creating the instance and setting tableName happen together, on the first call only.
        /// </summary>
        public static s_equip_refinement_info getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new s_equip_refinement_info();
                mInstance.tableName = "s_equip_refinement_info";
            }
            return mInstance;
        }

        public static int GetDataCount()
        {
            // Counts through the base with no filter.
            return getInstance()._GetDataCount();
        }

        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            return getInstance()._GetDataCount(col, op, value);
        }

        public static s_equip_refinement_info_data GetDataById(int id)
        {
            // Returns null through the as cast when nothing of this record type comes back.
            return getInstance()._GetDataById(id) as s_equip_refinement_info_data;
        }

        public static List<s_equip_refinement_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            List<s_static_info_data> vals = getInstance()._GetDataByQuery(col, op, value);
            List<s_equip_refinement_info_data> ret = new List<s_equip_refinement_info_data>();
            // The loop's typed variable casts each element, so a record of another type throws.
            foreach (s_equip_refinement_info_data elem in vals)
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
            // refinementMin and refinementMax are taken as stored; nothing here orders them or
            // checks them against each other or against equipLevel.
            return new s_equip_refinement_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("equipLevel")), dataReader.GetInt32(dataReader.GetOrdinal("refinementMin")), dataReader.GetInt32(dataReader.GetOrdinal("refinementMax")));
        }

        public class s_equip_refinement_info_data : s_static_info_data
        {
            /// <summary>
            /// Set once in the constructor and readonly after that.
            /// </summary>
            public readonly int equipLevel;
            public readonly int refinementMin;
            public readonly int refinementMax;

            public s_equip_refinement_info_data(int id, int equipLevel, int refinementMin, int refinementMax)
            {
                this.id = id;
                this.equipLevel = equipLevel;
                this.refinementMin = refinementMin;
                this.refinementMax = refinementMax;
            }
        }
    }
}
