/*
 * Gives typed, read-only access to the s_jingling_yangcheng_info table through one lazily created
 * instance. Each static method goes through getInstance, so tableName is set before any inherited
 * s_static_info member runs. The calls are then forwarded to those members. gen_item turns one
 * SqliteDataReader row into an s_jingling_yangcheng_info_data, and the lookups cast the base's
 * s_static_info_data results back to that type.
 */
namespace Seed{
    class s_jingling_yangcheng_info : s_static_info {
            public s_jingling_yangcheng_info(){}
            static s_jingling_yangcheng_info mInstance = null;
            /// <summary>
            /// Builds the instance on the first call and assigns tableName straight after
            /// construction. Later calls return the same object, so the name is fixed once.
            /// </summary>
            public static s_jingling_yangcheng_info getInstance(){
                if(mInstance == null){
                    mInstance = new s_jingling_yangcheng_info();
                     mInstance.tableName = "s_jingling_yangcheng_info";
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
            public static s_jingling_yangcheng_info_data GetDataById(int id)
            {
                // The as cast yields null instead of throwing when the base returns null or an
                // object of another type.
                return getInstance()._GetDataById(id) as s_jingling_yangcheng_info_data;
            }
            public static System.Collections.Generic.List<s_jingling_yangcheng_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
            {
                System.Collections.Generic.List<s_static_info_data> ret = getInstance()._GetDataByQuery(col,op,value);
                System.Collections.Generic.List<s_jingling_yangcheng_info_data> res = new System.Collections.Generic.List<s_jingling_yangcheng_info_data>();
                // The typed foreach casts each element explicitly, so an element of another type
                // throws InvalidCastException. Order and count are kept: three base rows give a
                // three-item list.
                foreach (s_jingling_yangcheng_info_data item in ret)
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
            // Columns are found by name through GetOrdinal, so their order in the table does not
            // matter. The arguments are positional, though, and must follow the constructor: id,
            // icon, groupId, level, text, item, value.
            return new s_jingling_yangcheng_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")),dataReader.GetString(dataReader.GetOrdinal("icon")),dataReader.GetInt32(dataReader.GetOrdinal("groupId")),dataReader.GetInt32(dataReader.GetOrdinal("level")),dataReader.GetString(dataReader.GetOrdinal("text")),dataReader.GetString(dataReader.GetOrdinal("item")),dataReader.GetString(dataReader.GetOrdinal("value")));
            }
            public class s_jingling_yangcheng_info_data : s_static_info_data{
                public readonly string icon;
                public readonly int groupId;
                public readonly int level;
                public readonly string text;
                public readonly string item;
                public readonly string value;
                public s_jingling_yangcheng_info_data(int id,string icon,int groupId,int level,string text,string item,string value){
                    this.id = id;
                    this.icon = icon;
                    this.groupId = groupId;
                    this.level = level;
                    this.text = text;
                    this.item = item;
                    this.value = value;
                }
            }
        }
}
