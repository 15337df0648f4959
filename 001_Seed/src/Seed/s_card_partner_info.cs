/*
 * Reads the s_card_partner_info table, the widest of these row types with twenty columns, through
 * a lazily created single instance. Its static methods call getInstance, which sets the table name
 * once, then delegate to inherited underscore methods for counting, lookup, querying and bulk
 * loading. gen_item converts the reader's current row into an s_card_partner_info_data with
 * readonly fields. The typed wrappers cast the base results to that class.
 */
using UnityEngine;
using Seed;
using Mono.Data.Sqlite;
using System.Collections.Generic;

namespace Seed
{
	class s_card_partner_info : s_static_info
	{
		private static s_card_partner_info mInstance = null;
		public static new s_card_partner_info getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new s_card_partner_info();
				mInstance.tableName = "s_card_partner_info";
			}

			return mInstance;
		}
		public static new int GetDataCount()
		{
			return getInstance()._GetDataCount();		
		}

		/// <summary>
		/// col, op and value go to the inherited method unchanged; their lengths are not checked
		/// here.
		/// </summary>
		public static new int GetDataCount(string[] col, string[] op, string[] value)
		{
			return getInstance()._GetDataCount(col, op, value);
		}

		public static s_card_partner_info_data GetDataById(int id)
		{
			// Returns null rather than throwing when the base result is null or of another data
			// type, so callers must check it.
			return getInstance()._GetDataById(id) as s_card_partner_info_data;
		}

		public static List<s_card_partner_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> mRet = getInstance()._GetDataByQuery(col, op, value);
			List<s_card_partner_info_data> mDataList = new List<s_card_partner_info_data>();
			// An element of another type makes this cast throw InvalidCastException; null elements
			// pass through as null.
			foreach (s_card_partner_info_data item in mRet)
			{
				mDataList.Add(item);
			}
			return mDataList;
		}
		public static void LoadAllData()
        {
            getInstance()._LoadAllData();
        }
		/// <summary>
		/// The fields are readonly and set only by the constructor, so a loaded row cannot change
		/// afterward. propertiesId, properties, strengthenPropertiesUp and needMaterID stay raw
		/// strings, and any parsing is left to callers.
		/// </summary>
		public class s_card_partner_info_data : s_static_info_data
		{
			public readonly int partnerType;
			public readonly int TypeName;
			public readonly string cardBackground;
			public readonly string cardModel;
			public readonly int quality;
			public readonly int wordName;
			public readonly string starIcon;
			public readonly int starNum;
			public readonly int wordShow;
			public readonly string propertiesId;
			public readonly string properties;
			public readonly string strengthenPropertiesUp;
			public readonly string needMaterID;
			public readonly int Exp;
			public readonly int strengthenLevelUp;
			public readonly int strengthenExp;
			public readonly int qualityExp;
			public readonly int gold;
			public readonly int fighting;

			public s_card_partner_info_data( int id , int partnerType , int TypeName , string cardBackground , string cardModel , int quality , int wordName , string starIcon , int starNum , int wordShow , string propertiesId , string properties , string strengthenPropertiesUp , string needMaterID , int Exp , int strengthenLevelUp , int strengthenExp , int qualityExp , int gold , int fighting )
			{
				this.id = id;
				this.partnerType = partnerType;
				this.TypeName = TypeName;
				this.cardBackground = cardBackground;
				this.cardModel = cardModel;
				this.quality = quality;
				this.wordName = wordName;
				this.starIcon = starIcon;
				this.starNum = starNum;
				this.wordShow = wordShow;
				this.propertiesId = propertiesId;
				this.properties = properties;
				this.strengthenPropertiesUp = strengthenPropertiesUp;
				this.needMaterID = needMaterID;
				this.Exp = Exp;
				this.strengthenLevelUp = strengthenLevelUp;
				this.strengthenExp = strengthenExp;
				this.qualityExp = qualityExp;
				this.gold = gold;
				this.fighting = fighting;
			}
		}

		//sqlreader
		public override s_static_info_data gen_item( Mono.Data.Sqlite.SqliteDataReader dataReader )
		{
			// Seven string and thirteen int columns are interleaved, so each getter must match
			// both the parameter's position and its type. For instance, TypeName is the third
			// argument and is read with GetInt32, while cardBackground after it uses GetString.
			// Column names must match exactly as written, including the capitalised TypeName and
			// Exp.
			return new s_card_partner_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")),
				dataReader.GetInt32(dataReader.GetOrdinal("partnerType")),
				dataReader.GetInt32(dataReader.GetOrdinal("TypeName")),
				dataReader.GetString(dataReader.GetOrdinal("cardBackground")),
				dataReader.GetString(dataReader.GetOrdinal("cardModel")),
				dataReader.GetInt32(dataReader.GetOrdinal("quality")),
				dataReader.GetInt32(dataReader.GetOrdinal("wordName")),
				dataReader.GetString(dataReader.GetOrdinal("starIcon")),
				dataReader.GetInt32(dataReader.GetOrdinal("starNum")),
				dataReader.GetInt32(dataReader.GetOrdinal("wordShow")),
				dataReader.GetString(dataReader.GetOrdinal("propertiesId")),
				dataReader.GetString(dataReader.GetOrdinal("properties")),
				dataReader.GetString(dataReader.GetOrdinal("strengthenPropertiesUp")),
				dataReader.GetString(dataReader.GetOrdinal("needMaterID")),
				dataReader.GetInt32(dataReader.GetOrdinal("Exp")),
				dataReader.GetInt32(dataReader.GetOrdinal("strengthenLevelUp")),
				dataReader.GetInt32(dataReader.GetOrdinal("strengthenExp")),
				dataReader.GetInt32(dataReader.GetOrdinal("qualityExp")),
				dataReader.GetInt32(dataReader.GetOrdinal("gold")),
				dataReader.GetInt32(dataReader.GetOrdinal("fighting")));
		}

	}
	
}
