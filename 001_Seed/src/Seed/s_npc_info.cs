/*
 * Gives static access to the s_npc_info table through one lazily created instance, and forwards
 * each static call to the inherited s_static_info methods so callers never hold the instance. Rows
 * come back as s_npc_info_data objects. gen_item overrides a base method: it reads one
 * SqliteDataReader row by column name and passes every value by position to the nested data
 * class's constructor. GetDataById narrows the base result with an as cast, and GetDataByQuery
 * copies the base list into a typed list. The data objects are built once and keep their values in
 * readonly fields.
 */
using Mono.Data.Sqlite;
namespace Seed{
	internal class s_npc_info : s_static_info
	{
		/// <summary>
		/// Holds the one shared instance and stays null until the first getInstance call.
		/// </summary>
		static s_npc_info mInstance = null;
		/// <summary>
		/// On the first call, creates the instance and sets tableName before returning it, so no
		/// caller ever gets the instance without its table name. Every later call returns that same
		/// object.
		/// </summary>
		public static s_npc_info getInstance()
		{
			if(mInstance==null)
			{
				mInstance = new s_npc_info();
				mInstance.tableName = "s_npc_info";
			}
			return mInstance;
		}
		
		public static int GetDataCount()
		{
			// Forwards to the inherited count on the shared instance, which this call creates if
			// it does not exist yet.
			return getInstance()._GetDataCount();
		}
		
		public static int GetDataCount(string[] col,string[] op, string[] value)
		{
			// Passes the three arrays through unchanged; this wrapper does not check their lengths
			// or whether they are null.
			return getInstance()._GetDataCount(col,op,value);
		}

		public static s_npc_info_data GetDataById(int id)
		{
			// The as cast yields null instead of throwing when the base result is null or is not
			// an s_npc_info_data, so callers must check for null.
			return getInstance()._GetDataById(id) as s_npc_info_data;
		}

		public static System.Collections.Generic.List<s_npc_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{
			System.Collections.Generic.List<s_static_info_data> list = getInstance()._GetDataByQuery(col,op,value);
			System.Collections.Generic.List<s_npc_info_data> ret = new System.Collections.Generic.List<s_npc_info_data>();
			// The typed foreach casts each element explicitly. A non-null element of another data
			// type throws InvalidCastException, and a null entry is copied as null.
			foreach (s_npc_info_data s in list) {
				ret.Add(s);
			}
			// Returns a new list on each call and an empty list when the base list is empty. The
			// elements are the same objects the base returned, not copies.
			return ret;
		}
		
		public static void LoadAllData()
		{
			 getInstance()._LoadAllData();
		}
		public override s_static_info_data gen_item(SqliteDataReader dataReader)
		{
			// Each column is found by name with GetOrdinal, so its position in the table does not
			// matter but its name must match exactly. Values are passed by position, so the 38
			// arguments must follow the constructor's parameter order. Swapping two arguments of
			// the same type still compiles but stores their values in each other's fields.
			return new s_npc_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("name")), dataReader.GetInt32(dataReader.GetOrdinal("citymap")), dataReader.GetInt32(dataReader.GetOrdinal("type")), dataReader.GetInt32(dataReader.GetOrdinal("level")), dataReader.GetString(dataReader.GetOrdinal("model")), dataReader.GetInt32(dataReader.GetOrdinal("isRolePart")), dataReader.GetInt32(dataReader.GetOrdinal("bornEffectId")), dataReader.GetInt32(dataReader.GetOrdinal("bornEffectTime")), dataReader.GetInt32(dataReader.GetOrdinal("deadEffectId")), dataReader.GetInt32(dataReader.GetOrdinal("shadowId")), dataReader.GetInt32(dataReader.GetOrdinal("collisionSize")), dataReader.GetInt32(dataReader.GetOrdinal("ai")), dataReader.GetInt32(dataReader.GetOrdinal("hp")), dataReader.GetInt32(dataReader.GetOrdinal("damage")), dataReader.GetInt32(dataReader.GetOrdinal("armor")), dataReader.GetInt32(dataReader.GetOrdinal("hit")), dataReader.GetInt32(dataReader.GetOrdinal("dodge")), dataReader.GetInt32(dataReader.GetOrdinal("criticalStrike")), dataReader.GetInt32(dataReader.GetOrdinal("resilience")), dataReader.GetInt32(dataReader.GetOrdinal("mp")), dataReader.GetInt32(dataReader.GetOrdinal("criticalStrikeHurt")), dataReader.GetInt32(dataReader.GetOrdinal("harmdeepen")), dataReader.GetInt32(dataReader.GetOrdinal("physicsoff")), dataReader.GetFloat(dataReader.GetOrdinal("speed")), dataReader.GetFloat(dataReader.GetOrdinal("attackrate")), dataReader.GetFloat(dataReader.GetOrdinal("sightscope")), dataReader.GetString(dataReader.GetOrdinal("hurtSound")), dataReader.GetString(dataReader.GetOrdinal("bornSound")), dataReader.GetFloat(dataReader.GetOrdinal("bornSoundDelay")), dataReader.GetString(dataReader.GetOrdinal("deadSound")), dataReader.GetString(dataReader.GetOrdinal("bornAni")), dataReader.GetInt32(dataReader.GetOrdinal("bornAniTime")), dataReader.GetFloat(dataReader.GetOrdinal("namePosition")), dataReader.GetInt32(dataReader.GetOrdinal("hurtEffectId")), dataReader.GetInt32(dataReader.GetOrdinal("special_type")), dataReader.GetFloat(dataReader.GetOrdinal("deadtime")), dataReader.GetInt32(dataReader.GetOrdinal("turnAround")));
		}
		//Data entry class
		public class s_npc_info_data : s_static_info_data
		{
			public readonly int name;
			public readonly int citymap;
			public readonly int type;
			public readonly int level;
			public readonly string model;
			public readonly int isRolePart;
			public readonly int bornEffectId;
			public readonly int bornEffectTime;
			public readonly int deadEffectId;
			public readonly int shadowId;
			public readonly int collisionSize;
			public readonly int ai;
			public readonly int hp;
			public readonly int damage;
			public readonly int armor;
			public readonly int hit;
			public readonly int dodge;
			public readonly int criticalStrike;
			public readonly int resilience;
			public readonly int mp;
			public readonly int criticalStrikeHurt;
			public readonly int harmdeepen;
			public readonly int physicsoff;
			/// <summary>
			/// The float fields speed, attackrate, sightscope, bornSoundDelay, namePosition and
			/// deadtime are read with GetFloat in gen_item. The string fields model, hurtSound,
			/// bornSound, deadSound and bornAni are read with GetString. Changing a field's type
			/// here means changing its getter there too.
			/// </summary>
			public readonly float speed;
			public readonly float attackrate;
			public readonly float sightscope;
			public readonly string hurtSound;
			public readonly string bornSound;
			public readonly float bornSoundDelay;
			public readonly string deadSound;
			public readonly string bornAni;
			public readonly int bornAniTime;
			public readonly float namePosition;
			public readonly int hurtEffectId;
			public readonly int special_type;
			public readonly float deadtime;
			public readonly int turnAround;
			/// <summary>
			/// The parameter order is the contract with gen_item. Adding a column takes four
			/// matching edits: a field, a parameter here, an assignment below, and a GetOrdinal
			/// read at the same position in gen_item.
			/// </summary>
			public s_npc_info_data(int id, int name, int citymap, int type, int level, string model, int isRolePart, int bornEffectId, int bornEffectTime, int deadEffectId, int shadowId, int collisionSize, int ai, int hp, int damage, int armor, int hit, int dodge, int criticalStrike, int resilience, int mp, int criticalStrikeHurt, int harmdeepen, int physicsoff, float speed, float attackrate, float sightscope, string hurtSound, string bornSound, float bornSoundDelay, string deadSound, string bornAni, int bornAniTime, float namePosition, int hurtEffectId, int special_type, float deadtime, int turnAround){
				// id is not declared in this class; it is inherited from s_static_info_data and
				// set here along with the table's own columns.
				this.id=id;
				this.name=name;
				this.citymap=citymap;
				this.type=type;
				this.level=level;
				this.model=model;
				this.isRolePart=isRolePart;
				this.bornEffectId=bornEffectId;
				this.bornEffectTime=bornEffectTime;
				this.deadEffectId=deadEffectId;
				this.shadowId=shadowId;
				this.collisionSize=collisionSize;
				this.ai=ai;
				this.hp=hp;
				this.damage=damage;
				this.armor=armor;
				this.hit=hit;
				this.dodge=dodge;
				this.criticalStrike=criticalStrike;
				this.resilience=resilience;
				this.mp=mp;
				this.criticalStrikeHurt=criticalStrikeHurt;
				this.harmdeepen=harmdeepen;
				this.physicsoff=physicsoff;
				this.speed=speed;
				this.attackrate=attackrate;
				this.sightscope=sightscope;
				this.hurtSound=hurtSound;
				this.bornSound=bornSound;
				this.bornSoundDelay=bornSoundDelay;
				this.deadSound=deadSound;
				this.bornAni=bornAni;
				this.bornAniTime=bornAniTime;
				this.namePosition=namePosition;
				this.hurtEffectId=hurtEffectId;
				this.special_type=special_type;
				this.deadtime=deadtime;
				this.turnAround=turnAround;
			}
		}
	}
}
