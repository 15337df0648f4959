/*
 * Reads the s_multi_language table, where each row holds a name plus one string per language
 * column: English, Simplified, Traditional, Korean and Japanese. Static calls go through the
 * lazily created singleton to the base class, and gen_item maps reader rows into
 * s_multi_language_data. Callers choose the language, since each language column is exposed as its
 * own field.
 */
namespace Seed{
    class s_multi_language : s_static_info {
            public s_multi_language(){}
            static s_multi_language mInstance = null;
            /// <summary>
            /// Creates the shared instance and sets tableName on the first call only.
            /// </summary>
            public static s_multi_language getInstance(){
                if(mInstance == null){
                    mInstance = new s_multi_language();
                     mInstance.tableName = "s_multi_language";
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
            /// Returns the whole row with every language's text; null if the base result is null or
            /// of another type.
            /// </summary>
            public static s_multi_language_data GetDataById(int id)
            {
                return getInstance()._GetDataById(id) as s_multi_language_data;
            }
            public static System.Collections.Generic.List<s_multi_language_data> GetDataByQuery(string[] col,string[] op,string[] value)
            {
                System.Collections.Generic.List<s_static_info_data> ret = getInstance()._GetDataByQuery(col,op,value);
                System.Collections.Generic.List<s_multi_language_data> res = new System.Collections.Generic.List<s_multi_language_data>();
                foreach (s_multi_language_data item in ret)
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
            // All seven columns apart from id are read with GetString. The language column names
            // are capitalized, and GetOrdinal looks them up as written, such as "English" and
            // "Simplified".
            return new s_multi_language_data(dataReader.GetInt32(dataReader.GetOrdinal("id")),dataReader.GetString(dataReader.GetOrdinal("name")),dataReader.GetString(dataReader.GetOrdinal("English")),dataReader.GetString(dataReader.GetOrdinal("Simplified")),dataReader.GetString(dataReader.GetOrdinal("Traditional")),dataReader.GetString(dataReader.GetOrdinal("Korean")),dataReader.GetString(dataReader.GetOrdinal("Japanese")));
            }
            /// <summary>
            /// Adding a language needs a new column read in gen_item, a new readonly field and a
            /// new constructor parameter, all in matching positions.
            /// </summary>
            public class s_multi_language_data : s_static_info_data{
                public readonly string name;
                public readonly string English;
                public readonly string Simplified;
                public readonly string Traditional;
                public readonly string Korean;
                public readonly string Japanese;
                public s_multi_language_data(int id,string name,string English,string Simplified,string Traditional,string Korean,string Japanese){
                    this.id = id;
                    this.name = name;
                    this.English = English;
                    this.Simplified = Simplified;
                    this.Traditional = Traditional;
                    this.Korean = Korean;
                    this.Japanese = Japanese;
                }
            }
        }
}
