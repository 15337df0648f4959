/*
 * Maps rows of the SQLite table s_role_skill_data_info to read-only s_role_skill_data_info_data
 * objects. Each object carries twenty values: fourteen ints such as clientId, costType, costValue
 * and theurgyPower, three floats (cooldown, basicRatio, hostility) and three strings (icon,
 * buffIds, debuffIds). Every static method first calls getInstance for the single shared instance,
 * tagged with the table name, and then hands off to the s_static_info base. gen_item converts one
 * reader row into a typed object, and GetDataByQuery copies the base's list into a list of that
 * type.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    internal class s_role_skill_data_info : s_static_info
    {

        private static s_role_skill_data_info mInstance = null;

        public s_role_skill_data_info()
        {
        }

        /// <summary>
        /// The instance is created on first use. tableName is assigned only at that moment, so
        /// every later caller gets the same, already named instance.
        /// </summary>
        public static s_role_skill_data_info getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new s_role_skill_data_info();
                mInstance.tableName = "s_role_skill_data_info";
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

        public static s_role_skill_data_info_data GetDataById(int id)
        {
            return getInstance()._GetDataById(id) as s_role_skill_data_info_data;
        }

        public static List<s_role_skill_data_info_data> GetDataByQuery(
            string[] col, 
            string[] op, 
            string[] value)
        {
            List<s_static_info_data> xList = getInstance()._GetDataByQuery(col, op, value);
            List<s_role_skill_data_info_data> ret = new List<s_role_skill_data_info_data>();

            // The typed loop variable casts each base item. An item of another type throws
            // InvalidCastException.
            foreach (s_role_skill_data_info_data x in xList)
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

                // Twenty columns are read by name. cooldown, basicRatio and hostility use
                // GetFloat; icon, buffIds and debuffIds use GetString; all the others use
                // GetInt32. With fourteen int arguments in a row, a misplaced one compiles
                // silently, so this order must match the constructor exactly.
                return new s_role_skill_data_info_data(
                dataReader.GetInt32(dataReader.GetOrdinal("id")),
                dataReader.GetInt32(dataReader.GetOrdinal("clientId")),
                dataReader.GetInt32(dataReader.GetOrdinal("name")),
                dataReader.GetString(dataReader.GetOrdinal("icon")),
                dataReader.GetInt32(dataReader.GetOrdinal("descriptionID")),
                dataReader.GetInt32(dataReader.GetOrdinal("costType")),
                dataReader.GetInt32(dataReader.GetOrdinal("costValue")),
                dataReader.GetInt32(dataReader.GetOrdinal("durationMP")),
                dataReader.GetInt32(dataReader.GetOrdinal("energyMax")),
                dataReader.GetInt32(dataReader.GetOrdinal("energyInterval")),
                dataReader.GetInt32(dataReader.GetOrdinal("addHPPercent")),
                dataReader.GetInt32(dataReader.GetOrdinal("addMPPercent")),
                dataReader.GetFloat(dataReader.GetOrdinal("cooldown")),
                dataReader.GetInt32(dataReader.GetOrdinal("settlementType")),
                dataReader.GetInt32(dataReader.GetOrdinal("durationTime")),
                dataReader.GetFloat(dataReader.GetOrdinal("basicRatio")),
                dataReader.GetFloat(dataReader.GetOrdinal("hostility")),
                dataReader.GetInt32(dataReader.GetOrdinal("theurgyPower")),
                dataReader.GetString(dataReader.GetOrdinal("buffIds")),
                dataReader.GetString(dataReader.GetOrdinal("debuffIds"))
                 );
        }




        public class s_role_skill_data_info_data:s_static_info_data
        {
                        public readonly int clientId;
            public readonly int name;
            public readonly string icon;
            public readonly int descriptionID;
            public readonly int costType;
            public readonly int costValue;
            public readonly int durationMP;
            public readonly int energyMax;
            public readonly int energyInterval;
            /// <summary>
            /// addHPPercent and addMPPercent are whole numbers. This code does no percentage
            /// arithmetic on them.
            /// </summary>
            public readonly int addHPPercent;
            public readonly int addMPPercent;
            /// <summary>
            /// cooldown is a float, like basicRatio and hostility below, so these values are held
            /// only approximately in binary.
            /// </summary>
            public readonly float cooldown;
            public readonly int settlementType;
            public readonly int durationTime;
            public readonly float basicRatio;
            public readonly float hostility;
            public readonly int theurgyPower;
            /// <summary>
            /// buffIds and debuffIds are each kept as one raw string. They are not split into
            /// separate ids here.
            /// </summary>
            public readonly string buffIds;
            public readonly string debuffIds;

            /// <summary>
            /// The parameter list mirrors gen_item's argument order. Any change to one must be made
            /// to the other.
            /// </summary>
            public s_role_skill_data_info_data(int id,
                            int clientId,
                int name,
                string icon,
                int descriptionID,
                int costType,
                int costValue,
                int durationMP,
                int energyMax,
                int energyInterval,
                int addHPPercent,
                int addMPPercent,
                float cooldown,
                int settlementType,
                int durationTime,
                float basicRatio,
                float hostility,
                int theurgyPower,
                string buffIds,
                string debuffIds)
            {
                                this.id = id;
                this.clientId = clientId;
                this.name = name;
                this.icon = icon;
                this.descriptionID = descriptionID;
                this.costType = costType;
                this.costValue = costValue;
                this.durationMP = durationMP;
                this.energyMax = energyMax;
                this.energyInterval = energyInterval;
                this.addHPPercent = addHPPercent;
                this.addMPPercent = addMPPercent;
                this.cooldown = cooldown;
                this.settlementType = settlementType;
                this.durationTime = durationTime;
                this.basicRatio = basicRatio;
                this.hostility = hostility;
                this.theurgyPower = theurgyPower;
                this.buffIds = buffIds;
                this.debuffIds = debuffIds;

            }


        }


    }

}
