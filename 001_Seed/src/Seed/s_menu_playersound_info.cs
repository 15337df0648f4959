/*
 * Turns rows of s_menu_playersound_info into s_menu_playersound_info_data objects. Count, id,
 * query and load calls are static methods on one lazily made instance. The base class
 * s_static_info does the querying. This class supplies the table name, the row mapping in gen_item
 * and the cast back to its own data type.
 */
namespace Seed{
    class s_menu_playersound_info : s_static_info {
            public s_menu_playersound_info(){}
            static s_menu_playersound_info mInstance = null;
            /// <summary>
            /// The first call creates the instance and sets tableName; every later call reuses it.
            /// </summary>
            public static s_menu_playersound_info getInstance(){
                if(mInstance == null){
                    mInstance = new s_menu_playersound_info();
                     mInstance.tableName = "s_menu_playersound_info";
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
            public static s_menu_playersound_info_data GetDataById(int id)
            {
                return getInstance()._GetDataById(id) as s_menu_playersound_info_data;
            }
            /// <summary>
            /// Copies the base result into a typed list. The loop's cast throws
            /// InvalidCastException if any element is another s_static_info_data subtype, and a
            /// null element is added as null.
            /// </summary>
            public static System.Collections.Generic.List<s_menu_playersound_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
            {
                System.Collections.Generic.List<s_static_info_data> ret = getInstance()._GetDataByQuery(col,op,value);
                System.Collections.Generic.List<s_menu_playersound_info_data> res = new System.Collections.Generic.List<s_menu_playersound_info_data>();
                foreach (s_menu_playersound_info_data item in ret)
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
            // jilv is the only integer column besides id; goneng, houzi, yaohu, yutu and kuangniu
            // are read with GetString.
            return new s_menu_playersound_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")),dataReader.GetString(dataReader.GetOrdinal("goneng")),dataReader.GetInt32(dataReader.GetOrdinal("jilv")),dataReader.GetString(dataReader.GetOrdinal("houzi")),dataReader.GetString(dataReader.GetOrdinal("yaohu")),dataReader.GetString(dataReader.GetOrdinal("yutu")),dataReader.GetString(dataReader.GetOrdinal("kuangniu")));
            }
            /// <summary>
            /// Immutable row: each field is readonly and filled once by the constructor from the
            /// values gen_item read.
            /// </summary>
            public class s_menu_playersound_info_data : s_static_info_data{
                public readonly string goneng;
                public readonly int jilv;
                public readonly string houzi;
                public readonly string yaohu;
                public readonly string yutu;
                public readonly string kuangniu;
                public s_menu_playersound_info_data(int id,string goneng,int jilv,string houzi,string yaohu,string yutu,string kuangniu){
                    this.id = id;
                    this.goneng = goneng;
                    this.jilv = jilv;
                    this.houzi = houzi;
                    this.yaohu = yaohu;
                    this.yutu = yutu;
                    this.kuangniu = kuangniu;
                }
            }
        }
}
