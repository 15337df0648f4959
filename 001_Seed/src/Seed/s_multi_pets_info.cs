/*
 * Maps the s_multi_pets_info table into s_multi_pets_info_data objects with three integer fields
 * besides id. One instance, created and given its tableName on first use, backs every static call.
 * The calls forward to s_static_info, and their results are narrowed back to the nested type.
 */
namespace Seed{
    class s_multi_pets_info : s_static_info {
            public s_multi_pets_info(){}
            static s_multi_pets_info mInstance = null;
            /// <summary>
            /// The first call creates the instance and sets tableName; later calls return it
            /// unchanged.
            /// </summary>
            public static s_multi_pets_info getInstance(){
                if(mInstance == null){
                    mInstance = new s_multi_pets_info();
                     mInstance.tableName = "s_multi_pets_info";
                }
                return mInstance;
            }
            public static int GetDataCount()
            {
                return getInstance()._GetDataCount();
            }
            public static int GetDataCount(string[] col,string[] op,string[] value)
            {
                return getInstance()._GetDataCount(col,op,value);
            }
            /// <summary>
            /// The as cast turns a null or a differently typed base result into null.
            /// </summary>
            public static s_multi_pets_info_data GetDataById(int id)
            {
                return getInstance()._GetDataById(id) as s_multi_pets_info_data;
            }
            public static System.Collections.Generic.List<s_multi_pets_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
            {
                System.Collections.Generic.List<s_static_info_data> ret = getInstance()._GetDataByQuery(col,op,value);
                System.Collections.Generic.List<s_multi_pets_info_data> res = new System.Collections.Generic.List<s_multi_pets_info_data>();
                // Each element is cast explicitly, so a foreign row type throws
                // InvalidCastException rather than being dropped.
                foreach (s_multi_pets_info_data item in ret)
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
            // playingmethod, carryup and auto_zhandou are all read with GetInt32, by column name.
            return new s_multi_pets_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")),dataReader.GetInt32(dataReader.GetOrdinal("playingmethod")),dataReader.GetInt32(dataReader.GetOrdinal("carryup")),dataReader.GetInt32(dataReader.GetOrdinal("auto_zhandou")));
            }
            public class s_multi_pets_info_data : s_static_info_data{
                public readonly int playingmethod;
                public readonly int carryup;
                public readonly int auto_zhandou;
                /// <summary>
                /// Values arrive in the order gen_item passes them; the three int parameters can be
                /// swapped without a compile error.
                /// </summary>
                public s_multi_pets_info_data(int id,int playingmethod,int carryup,int auto_zhandou){
                    this.id = id;
                    this.playingmethod = playingmethod;
                    this.carryup = carryup;
                    this.auto_zhandou = auto_zhandou;
                }
            }
        }
}
