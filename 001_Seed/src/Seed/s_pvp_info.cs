/*
 * Loads rows of the SQLite table s_pvp_info into immutable s_pvp_info_data objects with sixteen
 * values each: ints such as mapName, scene, type, requiredLevel and team, a mapIcon string, start
 * and rotation components kept as strings, and two support flags. All static methods go through
 * getInstance, so they share one lazily built instance named after the table. The real work is
 * done by the s_static_info base. This class adds only gen_item, its row-to-object mapping, and
 * typed wrappers around the base's results.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    internal class s_pvp_info : s_static_info
    {

        private static s_pvp_info mInstance = null;

        public s_pvp_info()
        {
        }

        /// <summary>
        /// The instance is created lazily on first use. tableName is set only then, before the
        /// instance is returned, so every caller sees the name already in place.
        /// </summary>
        public static s_pvp_info getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new s_pvp_info();
                mInstance.tableName = "s_pvp_info";
            }
            return mInstance;
        }
        public static int GetDataCount()
        {
            return getInstance()._GetDataCount();
        }

        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            return getInstance()._GetDataCount(col, op, value);
        }

        public static s_pvp_info_data GetDataById(int id)
        {
            return getInstance()._GetDataById(id) as s_pvp_info_data;
        }

        /// <summary>
        /// col, op and value are passed unchanged to the base. The returned list holds only what
        /// the base produced, cast to this table's type.
        /// </summary>
        public static List<s_pvp_info_data> GetDataByQuery(
            string[] col, 
            string[] op, 
            string[] value)
        {
            List<s_static_info_data> xList = getInstance()._GetDataByQuery(col, op, value);
            List<s_pvp_info_data> ret = new List<s_pvp_info_data>();

            // Each element is cast to s_pvp_info_data as it is copied. An empty base result gives
            // an empty list.
            foreach (s_pvp_info_data x in xList)
            {
                ret.Add(x);
            }
            return ret;
        }

        public static void LoadAllData()
        {
            getInstance()._LoadAllData();
        }


        public override s_static_info_data gen_item(SqliteDataReader dataReader)
        {

                // Sixteen columns are read, each by name. mapName is read with GetInt32 while
                // mapIcon is read with GetString. The position of each argument must line up with
                // the constructor's parameters, and neighbouring values of the same type would
                // compile even if swapped.
                return new s_pvp_info_data(
                dataReader.GetInt32(dataReader.GetOrdinal("id")),
                dataReader.GetInt32(dataReader.GetOrdinal("mapName")),
                dataReader.GetString(dataReader.GetOrdinal("mapIcon")),
                dataReader.GetInt32(dataReader.GetOrdinal("scene")),
                dataReader.GetInt32(dataReader.GetOrdinal("type")),
                dataReader.GetInt32(dataReader.GetOrdinal("requiredLevel")),
                dataReader.GetInt32(dataReader.GetOrdinal("team")),
                dataReader.GetString(dataReader.GetOrdinal("startX")),
                dataReader.GetString(dataReader.GetOrdinal("startY")),
                dataReader.GetString(dataReader.GetOrdinal("startZ")),
                dataReader.GetString(dataReader.GetOrdinal("rotationX")),
                dataReader.GetString(dataReader.GetOrdinal("rotationY")),
                dataReader.GetString(dataReader.GetOrdinal("rotationZ")),
                dataReader.GetString(dataReader.GetOrdinal("rotationW")),
                dataReader.GetInt32(dataReader.GetOrdinal("supportLiveModel")),
                dataReader.GetInt32(dataReader.GetOrdinal("supportTimeModel"))
                 );
        }




        public class s_pvp_info_data:s_static_info_data
        {
                        public readonly int mapName;
            public readonly string mapIcon;
            public readonly int scene;
            public readonly int type;
            public readonly int requiredLevel;
            public readonly int team;
            /// <summary>
            /// The start coordinates are kept as raw column strings. Nothing in this class converts
            /// them to numbers.
            /// </summary>
            public readonly string startX;
            public readonly string startY;
            public readonly string startZ;
            /// <summary>
            /// The four rotation components X, Y, Z and W are also raw strings and are stored
            /// exactly as read.
            /// </summary>
            public readonly string rotationX;
            public readonly string rotationY;
            public readonly string rotationZ;
            public readonly string rotationW;
            /// <summary>
            /// Both support values are plain ints as read. This code gives no meaning to 0 or to
            /// any other value.
            /// </summary>
            public readonly int supportLiveModel;
            public readonly int supportTimeModel;

            public s_pvp_info_data(int id,
                            int mapName,
                string mapIcon,
                int scene,
                int type,
                int requiredLevel,
                int team,
                string startX,
                string startY,
                string startZ,
                string rotationX,
                string rotationY,
                string rotationZ,
                string rotationW,
                int supportLiveModel,
                int supportTimeModel)
            {
                                this.id = id;
                this.mapName = mapName;
                this.mapIcon = mapIcon;
                this.scene = scene;
                this.type = type;
                this.requiredLevel = requiredLevel;
                this.team = team;
                this.startX = startX;
                this.startY = startY;
                this.startZ = startZ;
                this.rotationX = rotationX;
                this.rotationY = rotationY;
                this.rotationZ = rotationZ;
                this.rotationW = rotationW;
                this.supportLiveModel = supportLiveModel;
                this.supportTimeModel = supportTimeModel;

            }


        }


    }

}
