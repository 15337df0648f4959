/*
 * Wraps the s_equip_synthesis_info table in one lazily created instance that getInstance names.
 * Each static method forwards to the s_static_info base and casts results to
 * s_equip_synthesis_info_data. gen_item copies ten integer columns of the current row into a
 * record whose readonly fields do not change afterwards.
 */
using System.Data;
using System.Collections.Generic;

namespace Seed
{
    class s_equip_synthesis_info : s_static_info
    {
        /// <summary>
        /// Leaves tableName unassigned; only getInstance sets it.
        /// </summary>
        public s_equip_synthesis_info()
        {
        }

        private static s_equip_synthesis_info mInstance = null;

        /// <summary>
        /// Because the name is set inside the null check, it is assigned only once.
        /// </summary>
        public static s_equip_synthesis_info getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new s_equip_synthesis_info();
                mInstance.tableName = "s_equip_synthesis_info";
            }
            return mInstance;
        }

        public static int GetDataCount()
        {
            return getInstance()._GetDataCount();
        }

        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            // Forwards the filter arrays to the base count without checking them.
            return getInstance()._GetDataCount(col, op, value);
        }

        public static s_equip_synthesis_info_data GetDataById(int id)
        {
            // The as cast returns null if the base gives back null or another type.
            return getInstance()._GetDataById(id) as s_equip_synthesis_info_data;
        }

        public static List<s_equip_synthesis_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            List<s_static_info_data> vals = getInstance()._GetDataByQuery(col, op, value);
            List<s_equip_synthesis_info_data> ret = new List<s_equip_synthesis_info_data>();
            // Iteration casts each element, so one of another type throws instead of being
            // skipped.
            foreach (s_equip_synthesis_info_data elem in vals)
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
            // Ten integer reads, all by column name, go in the constructor's order; since every
            // argument is an int, moving one read compiles silently and shifts values, so swapping
            // the equipId1 and equipId2 reads would store each value in the other's field.
            return new s_equip_synthesis_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("equipId1")), dataReader.GetInt32(dataReader.GetOrdinal("equipId2")), dataReader.GetInt32(dataReader.GetOrdinal("synthesisPaperId")), dataReader.GetInt32(dataReader.GetOrdinal("synthesisPaperNum")), dataReader.GetInt32(dataReader.GetOrdinal("synthesisMaterialId1")), dataReader.GetInt32(dataReader.GetOrdinal("synthesisNum1")), dataReader.GetInt32(dataReader.GetOrdinal("refinementPaperId")), dataReader.GetInt32(dataReader.GetOrdinal("refinementMaterialId1")), dataReader.GetInt32(dataReader.GetOrdinal("refinementNum1")));
        }

        public class s_equip_synthesis_info_data : s_static_info_data
        {
            public readonly int equipId1;
            public readonly int equipId2;
            public readonly int synthesisPaperId;
            public readonly int synthesisPaperNum;
            public readonly int synthesisMaterialId1;
            public readonly int synthesisNum1;
            /// <summary>
            /// The refinement fields come from their own columns and are filled independently of
            /// the synthesis ones.
            /// </summary>
            public readonly int refinementPaperId;
            public readonly int refinementMaterialId1;
            public readonly int refinementNum1;

            public s_equip_synthesis_info_data(int id, int equipId1, int equipId2, int synthesisPaperId, int synthesisPaperNum, int synthesisMaterialId1, int synthesisNum1, int refinementPaperId, int refinementMaterialId1, int refinementNum1)
            {
                this.id = id;
                this.equipId1 = equipId1;
                this.equipId2 = equipId2;
                this.synthesisPaperId = synthesisPaperId;
                this.synthesisPaperNum = synthesisPaperNum;
                this.synthesisMaterialId1 = synthesisMaterialId1;
                this.synthesisNum1 = synthesisNum1;
                this.refinementPaperId = refinementPaperId;
                this.refinementMaterialId1 = refinementMaterialId1;
                this.refinementNum1 = refinementNum1;
            }
        }
    }
}
