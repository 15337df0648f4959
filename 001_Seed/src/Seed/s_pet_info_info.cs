using Mono.Data.Sqlite;
using System.Collections.Generic;
using System.Data;
using System.Text;
namespace Seed
{
	class s_pet_info_info : s_static_info
	{
		/// <summary>
		/// Immutable row record: all fields are readonly and assigned only by the constructor, with
		/// id held in the inherited s_static_info_data field.
		/// </summary>
		public class s_pet_info_info_data : s_static_info_data
		{
			public readonly int leixing;
			public readonly int type;
			public readonly int describe;
			public readonly int lottype;
			public readonly int lottype_paixu;
			public readonly int title;
			public readonly int lotdescribe;
			public readonly string model;
			/// <summary>
			/// modelScale, effectScale and attackrate are the only float fields; gen_item reads
			/// them with GetFloat while the other numeric columns go through GetInt32.
			/// </summary>
			public readonly float modelScale;
			public readonly float effectScale;
			public readonly string icon;
			public readonly string skill;
			public readonly string ai;
			public readonly float attackrate;
			public readonly int decompose_itemid;
			public readonly int decompose_itemid_number;
			public readonly string grow_pic;
			public readonly string card_effect;
			public readonly string card_image;
			public readonly int exp;
			public readonly int rarity;
			/// <summary>
			/// Every sound_ field except sound_pugong_jilv holds the column's raw text as read.
			/// </summary>
			public readonly string sound_xuanzhong;
			public readonly string sound_gensui;
			public readonly string sound_shengji;
			public readonly string sound_jinjie;
			public readonly string sound_chuzhen;
			public readonly string sound_xiuxi;
			public readonly string sound_hp80;
			public readonly string sound_hp30;
			public readonly string sound_siwang;
			/// <summary>
			/// sound_pugong_jilv is an int, unlike the string sound_ fields around it, and is read
			/// with GetInt32.
			/// </summary>
			public readonly int sound_pugong_jilv;
			public readonly string sound_pugong;

			/// <summary>
			/// The 33 arguments are matched by position only; many neighbours share a type, so two
			/// string or int arguments swapped here or in gen_item would still compile and silently
			/// fill the wrong fields.
			/// </summary>
			public s_pet_info_info_data(int id, int leixing, int type, int describe, int lottype, int lottype_paixu, int title, int lotdescribe, string model, float modelScale, float effectScale, string icon, string skill, string ai, float attackrate, int decompose_itemid, int decompose_itemid_number, string grow_pic, string card_effect, string card_image, int exp, int rarity, string sound_xuanzhong, string sound_gensui, string sound_shengji, string sound_jinjie, string sound_chuzhen, string sound_xiuxi, string sound_hp80, string sound_hp30, string sound_siwang, int sound_pugong_jilv, string sound_pugong)
			{
				// The casts in this body convert each value to the type it already has, so each
				// assignment is a plain copy into the field.
				this.id = (int)id;
				this.leixing = (int)leixing;
				this.type = (int)type;
				this.describe = (int)describe;
				this.lottype = (int)lottype;
				this.lottype_paixu = (int)lottype_paixu;
				this.title = (int)title;
				this.lotdescribe = (int)lotdescribe;
				this.model = (string)model;
				this.modelScale = (float)modelScale;
				this.effectScale = (float)effectScale;
				this.icon = (string)icon;
				this.skill = (string)skill;
				this.ai = (string)ai;
				this.attackrate = (float)attackrate;
				this.decompose_itemid = (int)decompose_itemid;
				this.decompose_itemid_number = (int)decompose_itemid_number;
				this.grow_pic = (string)grow_pic;
				this.card_effect = (string)card_effect;
				this.card_image = (string)card_image;
				this.exp = (int)exp;
				this.rarity = (int)rarity;
				this.sound_xuanzhong = (string)sound_xuanzhong;
				this.sound_gensui = (string)sound_gensui;
				this.sound_shengji = (string)sound_shengji;
				this.sound_jinjie = (string)sound_jinjie;
				this.sound_chuzhen = (string)sound_chuzhen;
				this.sound_xiuxi = (string)sound_xiuxi;
				this.sound_hp80 = (string)sound_hp80;
				this.sound_hp30 = (string)sound_hp30;
				this.sound_siwang = (string)sound_siwang;
				this.sound_pugong_jilv = (int)sound_pugong_jilv;
				this.sound_pugong = (string)sound_pugong;
			}
		}
		
		static s_pet_info_info mInstance = null;
		/// <summary>
		/// The instance and its tableName are set together on the first call; later calls skip the
		/// block and return the same object.
		/// </summary>
		public static s_pet_info_info getInstance()
		{
			if(mInstance == null)
			{
				mInstance = new s_pet_info_info();
				mInstance.tableName = "s_pet_info_info";
			}
			return mInstance;
		}
		
		public static int GetDataCount()
		{
			return getInstance()._GetDataCount();
		}
		
		/// <summary>
		/// col, op and value are handed unchanged to the base _GetDataCount, which decides how they
		/// form the filter.
		/// </summary>
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			return getInstance()._GetDataCount(col, op, value);
		}
		
		public static s_pet_info_info_data GetDataById(int id)
		{
			// Returns null if the base result is null or is not an s_pet_info_info_data, because
			// of the as cast.
			return getInstance()._GetDataById(id) as s_pet_info_info_data;
		}

		public static List<s_pet_info_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> list = getInstance()._GetDataByQuery(col, op, value);
			List<s_pet_info_info_data> list_ret = new List<s_pet_info_info_data>();
			// The foreach casts each base element to s_pet_info_info_data, so a record of another
			// type throws InvalidCastException; the caller receives a new list, separate from the
			// one the base returned.
			foreach(s_pet_info_info_data data in list)
			{
				list_ret.Add(data);
			}
			return list_ret;
		}
		
		/// <summary>
		/// Delegates to the base loader on the shared instance; what it loads and keeps is decided
		/// in s_static_info.
		/// </summary>
		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}

		public override s_static_info_data gen_item(SqliteDataReader dataReader)
		{
			// Builds one record from the reader's current row, looking each column up by name with
			// GetOrdinal; the argument order must match the constructor's parameter list exactly.
			return new s_pet_info_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")), dataReader.GetInt32(dataReader.GetOrdinal("leixing")), dataReader.GetInt32(dataReader.GetOrdinal("type")), dataReader.GetInt32(dataReader.GetOrdinal("describe")), dataReader.GetInt32(dataReader.GetOrdinal("lottype")), dataReader.GetInt32(dataReader.GetOrdinal("lottype_paixu")), dataReader.GetInt32(dataReader.GetOrdinal("title")), dataReader.GetInt32(dataReader.GetOrdinal("lotdescribe")), dataReader.GetString(dataReader.GetOrdinal("model")), dataReader.GetFloat(dataReader.GetOrdinal("modelScale")), dataReader.GetFloat(dataReader.GetOrdinal("effectScale")), dataReader.GetString(dataReader.GetOrdinal("icon")), dataReader.GetString(dataReader.GetOrdinal("skill")), dataReader.GetString(dataReader.GetOrdinal("ai")), dataReader.GetFloat(dataReader.GetOrdinal("attackrate")), dataReader.GetInt32(dataReader.GetOrdinal("decompose_itemid")), dataReader.GetInt32(dataReader.GetOrdinal("decompose_itemid_number")), dataReader.GetString(dataReader.GetOrdinal("grow_pic")), dataReader.GetString(dataReader.GetOrdinal("card_effect")), dataReader.GetString(dataReader.GetOrdinal("card_image")), dataReader.GetInt32(dataReader.GetOrdinal("exp")), dataReader.GetInt32(dataReader.GetOrdinal("rarity")), dataReader.GetString(dataReader.GetOrdinal("sound_xuanzhong")), dataReader.GetString(dataReader.GetOrdinal("sound_gensui")), dataReader.GetString(dataReader.GetOrdinal("sound_shengji")), dataReader.GetString(dataReader.GetOrdinal("sound_jinjie")), dataReader.GetString(dataReader.GetOrdinal("sound_chuzhen")), dataReader.GetString(dataReader.GetOrdinal("sound_xiuxi")), dataReader.GetString(dataReader.GetOrdinal("sound_hp80")), dataReader.GetString(dataReader.GetOrdinal("sound_hp30")), dataReader.GetString(dataReader.GetOrdinal("sound_siwang")), dataReader.GetInt32(dataReader.GetOrdinal("sound_pugong_jilv")), dataReader.GetString(dataReader.GetOrdinal("sound_pugong")));
		}
	}
}
