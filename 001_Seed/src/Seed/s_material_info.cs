/*
 * Exposes the s_material_info table, whose rows pair an itemId with a num, through static calls on
 * one shared instance. gen_item builds each s_material_info_data from a reader row. The typed
 * getters cast the base class's s_static_info_data results back to that type.
 */
namespace Seed{
    class s_material_info : s_static_info {
            public s_material_info(){}
            static s_material_info mInstance = null;
            public static s_material_info getInstance(){
                if(mInstance == null){
                    mInstance = new s_material_info();
                     mInstance.tableName = "s_material_info";
                }
                return mInstance;
            }
            /// <summary>
            /// Forwards to the base on the singleton; no counting is done in this class.
            /// </summary>
            public static int GetDataCount()
            {
                return getInstance()._GetDataCount();
            }
            public static int GetDataCount(string[] col,string[] op,string[] value)
            {
                return getInstance()._GetDataCount(col,op,value);
            }
            public static s_material_info_data GetDataById(int id)
            {
                return getInstance()._GetDataById(id) as s_material_info_data;
            }
            /// <summary>
            /// res is always a new list, so an empty base result gives an empty list rather than
            /// null.
            /// </summary>
            public static System.Collections.Generic.List<s_material_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
            {
                System.Collections.Generic.List<s_static_info_data> ret = getInstance()._GetDataByQuery(col,op,value);
                System.Collections.Generic.List<s_material_info_data> res = new System.Collections.Generic.List<s_material_info_data>();
                foreach (s_material_info_data item in ret)
                {
                    res.Add(item);
                }
                return res;
            }
            public static void LoadAllData()
            {
                getInstance()._LoadAllData();
            }
            public override s_static_info_data gen_item(Mono.Data.Sqlite.SqliteDataReader dataReader){
            // Reads id, itemId and num by column name, all as 32-bit integers.
            return new s_material_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")),dataReader.GetInt32(dataReader.GetOrdinal("itemId")),dataReader.GetInt32(dataReader.GetOrdinal("num")));
            }
            public class s_material_info_data : s_static_info_data{
                /// <summary>
                /// Readonly, set only by the constructor below.
                /// </summary>
                public readonly int itemId;
                public readonly int num;
                public s_material_info_data(int id,int itemId,int num){
                    this.id = id;
                    this.itemId = itemId;
                    this.num = num;
                }
            }
        }
}
