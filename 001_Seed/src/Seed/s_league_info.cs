/*
 * Exposes rows of the s_league_info table through a single instance built on first use. Static
 * wrappers call the inherited _GetDataCount, _GetDataById, _GetDataByQuery and _LoadAllData on
 * that instance. The override gen_item maps one SqliteDataReader row onto an s_league_info_data.
 * Rows leave this class as objects with readonly fields, so nothing here changes them after
 * construction.
 */
namespace Seed{
    class s_league_info : s_static_info {
            public s_league_info(){}
            static s_league_info mInstance = null;
            /// <summary>
            /// getInstance is the only place tableName is set, which is why every static wrapper
            /// below calls it before touching the base.
            /// </summary>
            public static s_league_info getInstance(){
                if(mInstance == null){
                    mInstance = new s_league_info();
                     mInstance.tableName = "s_league_info";
                }
                return mInstance;
            }
            public static int GetDataCount()
            {
                return getInstance()._GetDataCount();
            }
            /// <summary>
            /// The three arrays go to the base unchanged. This class checks neither their lengths
            /// nor null.
            /// </summary>
            public static int GetDataCount(string[] col,string[] op,string[] value)
            {
                return getInstance()._GetDataCount(col,op,value);
            }
            public static s_league_info_data GetDataById(int id)
            {
                return getInstance()._GetDataById(id) as s_league_info_data;
            }
            /// <summary>
            /// A new list is built on each call, so callers can add to or remove from it without
            /// affecting the base's list. The row objects inside are the same references the base
            /// returned.
            /// </summary>
            public static System.Collections.Generic.List<s_league_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
            {
                System.Collections.Generic.List<s_static_info_data> ret = getInstance()._GetDataByQuery(col,op,value);
                System.Collections.Generic.List<s_league_info_data> res = new System.Collections.Generic.List<s_league_info_data>();
                foreach (s_league_info_data item in ret)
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
            // name is read with GetInt32 and dropPacket1 with GetString, so the table must hold an
            // integer and text in those columns. A missing column name makes GetOrdinal fail
            // before any object is built.
            return new s_league_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")),dataReader.GetInt32(dataReader.GetOrdinal("name")),dataReader.GetString(dataReader.GetOrdinal("icon")),dataReader.GetString(dataReader.GetOrdinal("darkIcon")),dataReader.GetInt32(dataReader.GetOrdinal("integralMin")),dataReader.GetInt32(dataReader.GetOrdinal("integralMax")),dataReader.GetInt32(dataReader.GetOrdinal("integral")),dataReader.GetString(dataReader.GetOrdinal("dropPacket1")),dataReader.GetInt32(dataReader.GetOrdinal("dropPacket2")));
            }
            public class s_league_info_data : s_static_info_data{
                public readonly int name;
                public readonly string icon;
                public readonly string darkIcon;
                public readonly int integralMin;
                public readonly int integralMax;
                public readonly int integral;
                public readonly string dropPacket1;
                public readonly int dropPacket2;
                /// <summary>
                /// There are nine positional parameters. Swapping two of the int ones, such as
                /// integralMin and integralMax, would still compile and store the values in the
                /// wrong fields.
                /// </summary>
                public s_league_info_data(int id,int name,string icon,string darkIcon,int integralMin,int integralMax,int integral,string dropPacket1,int dropPacket2){
                    this.id = id;
                    this.name = name;
                    this.icon = icon;
                    this.darkIcon = darkIcon;
                    this.integralMin = integralMin;
                    this.integralMax = integralMax;
                    this.integral = integral;
                    this.dropPacket1 = dropPacket1;
                    this.dropPacket2 = dropPacket2;
                }
            }
        }
}
