/*
 * Reads the s_name_player_info table, each row holding four integers: familyman, familywoman, man
 * and woman. Static methods get the singleton from getInstance and delegate to the inherited
 * s_static_info members. gen_item converts each SqliteDataReader row into an
 * s_name_player_info_data with readonly fields.
 */
namespace Seed{
    class s_name_player_info : s_static_info {
            public s_name_player_info(){}
            static s_name_player_info mInstance = null;
            /// <summary>
            /// Sets tableName once, on the call that creates the instance; every static method
            /// relies on this by calling getInstance first.
            /// </summary>
            public static s_name_player_info getInstance(){
                if(mInstance == null){
                    mInstance = new s_name_player_info();
                     mInstance.tableName = "s_name_player_info";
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
            /// Returns null when the base result is null or is not an s_name_player_info_data.
            /// </summary>
            public static s_name_player_info_data GetDataById(int id)
            {
                return getInstance()._GetDataById(id) as s_name_player_info_data;
            }
            public static System.Collections.Generic.List<s_name_player_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
            {
                System.Collections.Generic.List<s_static_info_data> ret = getInstance()._GetDataByQuery(col,op,value);
                System.Collections.Generic.List<s_name_player_info_data> res = new System.Collections.Generic.List<s_name_player_info_data>();
                // The typed foreach casts every element; a base list of five rows yields five
                // typed items in the same order.
                foreach (s_name_player_info_data item in ret)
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
            // All five columns, id included, are read as 32-bit integers located by name through
            // GetOrdinal.
            return new s_name_player_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")),dataReader.GetInt32(dataReader.GetOrdinal("familyman")),dataReader.GetInt32(dataReader.GetOrdinal("familywoman")),dataReader.GetInt32(dataReader.GetOrdinal("man")),dataReader.GetInt32(dataReader.GetOrdinal("woman")));
            }
            public class s_name_player_info_data : s_static_info_data{
                public readonly int familyman;
                public readonly int familywoman;
                public readonly int man;
                public readonly int woman;
                /// <summary>
                /// All four int parameters share one type, so their order must match gen_item's
                /// call exactly or values land in the wrong fields.
                /// </summary>
                public s_name_player_info_data(int id,int familyman,int familywoman,int man,int woman){
                    this.id = id;
                    this.familyman = familyman;
                    this.familywoman = familywoman;
                    this.man = man;
                    this.woman = woman;
                }
            }
        }
}
