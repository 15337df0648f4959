/*
 * Reads the s_menu_info table and turns each row into an s_menu_info_data with eleven readonly
 * fields besides the inherited id. All public access is static. getInstance creates the single
 * instance and sets its tableName on the first call. The wrappers pass counts, id lookups, queries
 * and loading straight to the base class. The only table-specific code is gen_item's column
 * mapping and the nested data class.
 */
namespace Seed{
    class s_menu_info : s_static_info {
            public s_menu_info(){}
            static s_menu_info mInstance = null;
            public static s_menu_info getInstance(){
                if(mInstance == null){
                    mInstance = new s_menu_info();
                     mInstance.tableName = "s_menu_info";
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
            /// Returns null whenever the base result is null or is not an s_menu_info_data.
            /// </summary>
            public static s_menu_info_data GetDataById(int id)
            {
                return getInstance()._GetDataById(id) as s_menu_info_data;
            }
            public static System.Collections.Generic.List<s_menu_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
            {
                System.Collections.Generic.List<s_static_info_data> ret = getInstance()._GetDataByQuery(col,op,value);
                System.Collections.Generic.List<s_menu_info_data> res = new System.Collections.Generic.List<s_menu_info_data>();
                foreach (s_menu_info_data item in ret)
                {
                    res.Add(item);
                }
                return res;
            }
            /// <summary>
            /// Forwards to the base; what gets loaded and where the rows are kept is decided there.
            /// </summary>
            public static void LoadAllData()
            {
                getInstance()._LoadAllData();
            }
            public override s_static_info_data gen_item(Mono.Data.Sqlite.SqliteDataReader dataReader){
            // Of the twelve columns, function, special_name, icon and dark_icon are read as
            // strings and the other eight as integers, including name and isAlwayShow. Flags such
            // as isAlwayShow stay plain int values with no bool conversion. Column names mix
            // styles, such as dark_icon next to isAlwayShow, and each is looked up by name through
            // GetOrdinal.
            return new s_menu_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")),dataReader.GetInt32(dataReader.GetOrdinal("name")),dataReader.GetInt32(dataReader.GetOrdinal("area")),dataReader.GetString(dataReader.GetOrdinal("function")),dataReader.GetString(dataReader.GetOrdinal("special_name")),dataReader.GetString(dataReader.GetOrdinal("icon")),dataReader.GetString(dataReader.GetOrdinal("dark_icon")),dataReader.GetInt32(dataReader.GetOrdinal("hint")),dataReader.GetInt32(dataReader.GetOrdinal("isAlwayShow")),dataReader.GetInt32(dataReader.GetOrdinal("animation")),dataReader.GetInt32(dataReader.GetOrdinal("hint_type")),dataReader.GetInt32(dataReader.GetOrdinal("battle_display")));
            }
            public class s_menu_info_data : s_static_info_data{
                public readonly int name;
                public readonly int area;
                public readonly string function;
                public readonly string special_name;
                public readonly string icon;
                public readonly string dark_icon;
                public readonly int hint;
                public readonly int isAlwayShow;
                public readonly int animation;
                public readonly int hint_type;
                public readonly int battle_display;
                /// <summary>
                /// Positional constructor: gen_item passes values in exactly this order, so adding
                /// a column means changing both together.
                /// </summary>
                public s_menu_info_data(int id,int name,int area,string function,string special_name,string icon,string dark_icon,int hint,int isAlwayShow,int animation,int hint_type,int battle_display){
                    this.id = id;
                    this.name = name;
                    this.area = area;
                    this.function = function;
                    this.special_name = special_name;
                    this.icon = icon;
                    this.dark_icon = dark_icon;
                    this.hint = hint;
                    this.isAlwayShow = isAlwayShow;
                    this.animation = animation;
                    this.hint_type = hint_type;
                    this.battle_display = battle_display;
                }
            }
        }
}
