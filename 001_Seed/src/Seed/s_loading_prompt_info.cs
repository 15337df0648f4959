/*
 * Maps the s_loading_prompt_info table to s_loading_prompt_info_data objects holding id, level and
 * txt, all read as integers. One instance serves every static call; getInstance creates it on
 * first use and sets its tableName. The static calls hand the work to the inherited s_static_info
 * members.
 */
namespace Seed{
    class s_loading_prompt_info : s_static_info {
            public s_loading_prompt_info(){}
            /// <summary>
            /// Static and shared: it stays null until getInstance first runs, then holds the one
            /// instance for the rest of the program.
            /// </summary>
            static s_loading_prompt_info mInstance = null;
            public static s_loading_prompt_info getInstance(){
                if(mInstance == null){
                    mInstance = new s_loading_prompt_info();
                     mInstance.tableName = "s_loading_prompt_info";
                }
                return mInstance;
            }
            /// <summary>
            /// Counts with no filter. The overload below takes column, operator and value arrays
            /// for a filtered count.
            /// </summary>
            public static int GetDataCount()
            {
                return getInstance()._GetDataCount();
            }
            public static int GetDataCount(string[] col,string[] op,string[] value)
            {
                return getInstance()._GetDataCount(col,op,value);
            }
            public static s_loading_prompt_info_data GetDataById(int id)
            {
                return getInstance()._GetDataById(id) as s_loading_prompt_info_data;
            }
            public static System.Collections.Generic.List<s_loading_prompt_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
            {
                System.Collections.Generic.List<s_static_info_data> ret = getInstance()._GetDataByQuery(col,op,value);
                System.Collections.Generic.List<s_loading_prompt_info_data> res = new System.Collections.Generic.List<s_loading_prompt_info_data>();
                foreach (s_loading_prompt_info_data item in ret)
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
            // All three columns are read with GetInt32, so txt holds an integer here, not text. A
            // missing column name makes GetOrdinal fail.
            return new s_loading_prompt_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")),dataReader.GetInt32(dataReader.GetOrdinal("level")),dataReader.GetInt32(dataReader.GetOrdinal("txt")));
            }
            public class s_loading_prompt_info_data : s_static_info_data{
                public readonly int level;
                public readonly int txt;
                /// <summary>
                /// Sets the inherited id together with the two readonly fields. This constructor is
                /// the only way to give them values.
                /// </summary>
                public s_loading_prompt_info_data(int id,int level,int txt){
                    this.id = id;
                    this.level = level;
                    this.txt = txt;
                }
            }
        }
}
