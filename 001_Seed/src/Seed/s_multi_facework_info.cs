/*
 * Exposes the s_multi_facework_info table, whose rows hold an icon string and a describe_id
 * integer. The static methods reach the base class through the instance getInstance creates on
 * first use. gen_item builds an s_multi_facework_info_data from each reader row.
 */
namespace Seed{
    class s_multi_facework_info : s_static_info {
            public s_multi_facework_info(){}
            static s_multi_facework_info mInstance = null;
            /// <summary>
            /// On first use this creates the instance and sets tableName; later calls return that
            /// same object.
            /// </summary>
            public static s_multi_facework_info getInstance(){
                if(mInstance == null){
                    mInstance = new s_multi_facework_info();
                     mInstance.tableName = "s_multi_facework_info";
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
            /// A null from the base, or a row of another type, comes back as null.
            /// </summary>
            public static s_multi_facework_info_data GetDataById(int id)
            {
                return getInstance()._GetDataById(id) as s_multi_facework_info_data;
            }
            public static System.Collections.Generic.List<s_multi_facework_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
            {
                System.Collections.Generic.List<s_static_info_data> ret = getInstance()._GetDataByQuery(col,op,value);
                System.Collections.Generic.List<s_multi_facework_info_data> res = new System.Collections.Generic.List<s_multi_facework_info_data>();
                // The explicit cast in the foreach throws on an element of another type; a base
                // list of two rows gives a typed list of two.
                foreach (s_multi_facework_info_data item in ret)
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
            // icon is read as text and describe_id as an integer, both located by column name.
            return new s_multi_facework_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")),dataReader.GetString(dataReader.GetOrdinal("icon")),dataReader.GetInt32(dataReader.GetOrdinal("describe_id")));
            }
            public class s_multi_facework_info_data : s_static_info_data{
                public readonly string icon;
                public readonly int describe_id;
                /// <summary>
                /// Sets the inherited id and the two readonly fields; nothing else assigns them.
                /// </summary>
                public s_multi_facework_info_data(int id,string icon,int describe_id){
                    this.id = id;
                    this.icon = icon;
                    this.describe_id = describe_id;
                }
            }
        }
}
