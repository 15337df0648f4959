/*
 * Gives typed access to the s_menu_sound_info table, whose rows carry a handle string and a sound
 * string. Static methods get the single instance from getInstance and forward to s_static_info.
 * gen_item maps each reader row into s_menu_sound_info_data.
 */
namespace Seed{
    class s_menu_sound_info : s_static_info {
            public s_menu_sound_info(){}
            static s_menu_sound_info mInstance = null;
            /// <summary>
            /// Lazy singleton: tableName is assigned only here, on the call that creates the
            /// instance.
            /// </summary>
            public static s_menu_sound_info getInstance(){
                if(mInstance == null){
                    mInstance = new s_menu_sound_info();
                     mInstance.tableName = "s_menu_sound_info";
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
            /// Yields null when the base finds nothing or returns a different row type.
            /// </summary>
            public static s_menu_sound_info_data GetDataById(int id)
            {
                return getInstance()._GetDataById(id) as s_menu_sound_info_data;
            }
            public static System.Collections.Generic.List<s_menu_sound_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
            {
                System.Collections.Generic.List<s_static_info_data> ret = getInstance()._GetDataByQuery(col,op,value);
                System.Collections.Generic.List<s_menu_sound_info_data> res = new System.Collections.Generic.List<s_menu_sound_info_data>();
                // Each element is cast to s_menu_sound_info_data; a mismatch throws instead of
                // being skipped.
                foreach (s_menu_sound_info_data item in ret)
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
            // Both handle and sound use GetString, so text is expected in those columns, and a
            // missing column name makes GetOrdinal fail.
            return new s_menu_sound_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")),dataReader.GetString(dataReader.GetOrdinal("handle")),dataReader.GetString(dataReader.GetOrdinal("sound")));
            }
            public class s_menu_sound_info_data : s_static_info_data{
                public readonly string handle;
                public readonly string sound;
                public s_menu_sound_info_data(int id,string handle,string sound){
                    this.id = id;
                    this.handle = handle;
                    this.sound = sound;
                }
            }
        }
}
