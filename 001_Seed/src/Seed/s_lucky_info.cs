/*
 * Loads and looks up rows of the s_lucky_info table as s_lucky_info_data, a record with seven
 * readonly fields besides id. Each static method fetches the singleton and forwards to the base
 * class, whose results are typed as s_static_info_data. This class narrows those results: with as
 * for single rows, and with a casting foreach for query lists. gen_item supplies the row mapping.
 */
namespace Seed{
    class s_lucky_info : s_static_info {
            public s_lucky_info(){}
            static s_lucky_info mInstance = null;
            /// <summary>
            /// Creates the instance lazily. The string assigned here is the only place in this
            /// class that names the table.
            /// </summary>
            public static s_lucky_info getInstance(){
                if(mInstance == null){
                    mInstance = new s_lucky_info();
                     mInstance.tableName = "s_lucky_info";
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
            public static s_lucky_info_data GetDataById(int id)
            {
                // An id the base cannot match, or a row of another type, comes back as null, since
                // as never throws.
                return getInstance()._GetDataById(id) as s_lucky_info_data;
            }
            public static System.Collections.Generic.List<s_lucky_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
            {
                System.Collections.Generic.List<s_static_info_data> ret = getInstance()._GetDataByQuery(col,op,value);
                System.Collections.Generic.List<s_lucky_info_data> res = new System.Collections.Generic.List<s_lucky_info_data>();
                foreach (s_lucky_info_data item in ret)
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
            // Of the eight columns, multiple is the only one read as a string; the rest use
            // GetInt32. Values are passed in constructor order: id, exp, money, odds, multiple,
            // certainly, chonghun, bluediamond.
            return new s_lucky_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")),dataReader.GetInt32(dataReader.GetOrdinal("exp")),dataReader.GetInt32(dataReader.GetOrdinal("money")),dataReader.GetInt32(dataReader.GetOrdinal("odds")),dataReader.GetString(dataReader.GetOrdinal("multiple")),dataReader.GetInt32(dataReader.GetOrdinal("certainly")),dataReader.GetInt32(dataReader.GetOrdinal("chonghun")),dataReader.GetInt32(dataReader.GetOrdinal("bluediamond")));
            }
            /// <summary>
            /// Nested in s_lucky_info, so code outside that class names it through the outer class.
            /// Its fields are readonly, so an instance never changes after gen_item builds it.
            /// </summary>
            public class s_lucky_info_data : s_static_info_data{
                public readonly int exp;
                public readonly int money;
                public readonly int odds;
                public readonly string multiple;
                public readonly int certainly;
                public readonly int chonghun;
                public readonly int bluediamond;
                public s_lucky_info_data(int id,int exp,int money,int odds,string multiple,int certainly,int chonghun,int bluediamond){
                    this.id = id;
                    this.exp = exp;
                    this.money = money;
                    this.odds = odds;
                    this.multiple = multiple;
                    this.certainly = certainly;
                    this.chonghun = chonghun;
                    this.bluediamond = bluediamond;
                }
            }
        }
}
