/*
 * Gives static, typed access to the s_equip_xinshou_info table through a single lazily created
 * instance. Each static method calls getInstance, which sets tableName on first use, then forwards
 * to the s_static_info base; lookups cast the base records to s_equip_xinshou_info_data. gen_item
 * reads twenty-four integer columns by name from the current row, and the record keeps the
 * twenty-three besides id in readonly fields.
 */
using System.Data;
using System.Collections.Generic;

namespace Seed
{
    class s_equip_xinshou_info : s_static_info
    {
        /// <summary>
        /// tableName is not set here, so only an instance from getInstance carries this table's
        /// name.
        /// </summary>
        public s_equip_xinshou_info()
        {
        }

        private static s_equip_xinshou_info mInstance = null;

        /// <summary>
        /// The null check makes the first caller build the instance and every later caller get the
        /// same one.
        /// </summary>
        public static s_equip_xinshou_info getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new s_equip_xinshou_info();
                mInstance.tableName = "s_equip_xinshou_info";
            }
            return mInstance;
        }

        public static int GetDataCount()
        {
            // Counts through the base with no filter applied.
            return getInstance()._GetDataCount();
        }

        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            // The col, op and value arrays pass to the base untouched.
            return getInstance()._GetDataCount(col, op, value);
        }

        public static s_equip_xinshou_info_data GetDataById(int id)
        {
            // The as cast returns null rather than throwing when the result is null or of a
            // different type.
            return getInstance()._GetDataById(id) as s_equip_xinshou_info_data;
        }

        public static List<s_equip_xinshou_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            List<s_static_info_data> vals = getInstance()._GetDataByQuery(col, op, value);
            List<s_equip_xinshou_info_data> ret = new List<s_equip_xinshou_info_data>();
            // Explicit cast in the foreach: an element of another type throws
            // InvalidCastException, and an empty base result gives an empty list.
            foreach (s_equip_xinshou_info_data elem in vals)
            {
                ret.Add(elem);
            }
            return ret;
        }
        public static void LoadAllData()
        {
            // Loading for this table is left entirely to the base _LoadAllData.
            getInstance()._LoadAllData();
        }

        public override s_static_info_data gen_item(Mono.Data.Sqlite.SqliteDataReader dataReader)
        {
            // Twenty-four integer columns are read by name but passed by position; because every
            // parameter is an int, the read order must match the constructor exactly, and moving
            // the hp read before armor would compile yet store the hp column in armor and the
            // armor column in hp.
            return new s_equip_xinshou_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("profession")), dataReader.GetInt32(dataReader.GetOrdinal("weapon")), dataReader.GetInt32(dataReader.GetOrdinal("ring")), dataReader.GetInt32(dataReader.GetOrdinal("head")), dataReader.GetInt32(dataReader.GetOrdinal("chest")), dataReader.GetInt32(dataReader.GetOrdinal("shoes")), dataReader.GetInt32(dataReader.GetOrdinal("necklace")), dataReader.GetInt32(dataReader.GetOrdinal("skill1")), dataReader.GetInt32(dataReader.GetOrdinal("skill2")), dataReader.GetInt32(dataReader.GetOrdinal("skill3")), dataReader.GetInt32(dataReader.GetOrdinal("skill4")), dataReader.GetInt32(dataReader.GetOrdinal("damage")), dataReader.GetInt32(dataReader.GetOrdinal("armor")), dataReader.GetInt32(dataReader.GetOrdinal("hp")), dataReader.GetInt32(dataReader.GetOrdinal("mp")), dataReader.GetInt32(dataReader.GetOrdinal("manaRegen")), dataReader.GetInt32(dataReader.GetOrdinal("hit")), dataReader.GetInt32(dataReader.GetOrdinal("dodge")), dataReader.GetInt32(dataReader.GetOrdinal("criticalStrike")), dataReader.GetInt32(dataReader.GetOrdinal("resilience")), dataReader.GetInt32(dataReader.GetOrdinal("criticalStrikeHurt")), dataReader.GetInt32(dataReader.GetOrdinal("movementSpeed")), dataReader.GetInt32(dataReader.GetOrdinal("wing")));
        }

        public class s_equip_xinshou_info_data : s_static_info_data
        {
            public readonly int profession;
            public readonly int weapon;
            public readonly int ring;
            public readonly int head;
            public readonly int chest;
            public readonly int shoes;
            public readonly int necklace;
            /// <summary>
            /// skill1 to skill4 are four separate columns kept as separate fields, not a
            /// collection.
            /// </summary>
            public readonly int skill1;
            public readonly int skill2;
            public readonly int skill3;
            public readonly int skill4;
            /// <summary>
            /// The stat fields from damage to movementSpeed hold the raw integers from their
            /// columns, with no scaling here.
            /// </summary>
            public readonly int damage;
            public readonly int armor;
            public readonly int hp;
            public readonly int mp;
            public readonly int manaRegen;
            public readonly int hit;
            public readonly int dodge;
            public readonly int criticalStrike;
            public readonly int resilience;
            public readonly int criticalStrikeHurt;
            public readonly int movementSpeed;
            public readonly int wing;

            public s_equip_xinshou_info_data(int id, int profession, int weapon, int ring, int head, int chest, int shoes, int necklace, int skill1, int skill2, int skill3, int skill4, int damage, int armor, int hp, int mp, int manaRegen, int hit, int dodge, int criticalStrike, int resilience, int criticalStrikeHurt, int movementSpeed, int wing)
            {
                this.id = id;
                this.profession = profession;
                this.weapon = weapon;
                this.ring = ring;
                this.head = head;
                this.chest = chest;
                this.shoes = shoes;
                this.necklace = necklace;
                this.skill1 = skill1;
                this.skill2 = skill2;
                this.skill3 = skill3;
                this.skill4 = skill4;
                this.damage = damage;
                this.armor = armor;
                this.hp = hp;
                this.mp = mp;
                this.manaRegen = manaRegen;
                this.hit = hit;
                this.dodge = dodge;
                this.criticalStrike = criticalStrike;
                this.resilience = resilience;
                this.criticalStrikeHurt = criticalStrikeHurt;
                this.movementSpeed = movementSpeed;
                this.wing = wing;
            }
        }
    }
}
