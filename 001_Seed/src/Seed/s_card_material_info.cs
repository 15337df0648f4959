/*
 * Gives static, typed access to the s_card_material_info table through one instance built on first
 * use, whose tableName is fixed at that point. Every public method goes through getInstance and
 * then calls an inherited underscore method, so callers never hold the instance themselves.
 * gen_item maps each SQLite row onto an s_card_material_info_data with readonly fields. The query
 * and by-id wrappers narrow the base results to that type.
 */
using UnityEngine;
using Seed;
using Mono.Data.Sqlite;
using System.Collections.Generic;

namespace Seed
{
	class s_card_material_info : s_static_info
	{
		private static s_card_material_info mInstance = null;
		public static new s_card_material_info getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new s_card_material_info();
				// The null check above lets this assignment run only once; later calls get the
				// same instance with the same name.
				mInstance.tableName = "s_card_material_info";
			}

			return mInstance;
		}
		public static new int GetDataCount()
		{
			return getInstance()._GetDataCount();		
		}

		public static new int GetDataCount(string[] col, string[] op, string[] value)
		{
			return getInstance()._GetDataCount(col, op, value);
		}

		public static s_card_material_info_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_card_material_info_data;
		}

		public static List<s_card_material_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> mRet = getInstance()._GetDataByQuery(col, op, value);
			List<s_card_material_info_data> mDataList = new List<s_card_material_info_data>();
			// The typed loop variable casts each element, so an item of another type throws
			// instead of being dropped. The result is a new list in the base list's order.
			foreach (s_card_material_info_data item in mRet)
			{
				mDataList.Add(item);
			}
			return mDataList;
		}
		public static void LoadAllData()
        {
            getInstance()._LoadAllData();
        }
		public class s_card_material_info_data : s_static_info_data
		{
			public readonly int type;
			public readonly string cardBackground;
			public readonly string cardModel;
			public readonly string starIcon;
			public readonly int starNum;
			public readonly int strengthenExp;
			public readonly int qualityExp;
			public readonly int gold;

			public s_card_material_info_data( int id , int type , string cardBackground , string cardModel , string starIcon , int starNum , int strengthenExp , int qualityExp , int gold )
			{
				this.id = id;
				this.type = type;
				this.cardBackground = cardBackground;
				this.cardModel = cardModel;
				this.starIcon = starIcon;
				this.starNum = starNum;
				this.strengthenExp = strengthenExp;
				this.qualityExp = qualityExp;
				this.gold = gold;
			}
		}

		//sqlreader
		public override s_static_info_data gen_item( Mono.Data.Sqlite.SqliteDataReader dataReader )
		{
			// Three string columns sit between int columns, so each getter's type and position
			// must both match the constructor. For example, cardModel is the fourth argument and
			// must be read with GetString.
			return new s_card_material_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")),
				dataReader.GetInt32(dataReader.GetOrdinal("type")),
				dataReader.GetString(dataReader.GetOrdinal("cardBackground")),
				dataReader.GetString(dataReader.GetOrdinal("cardModel")),
				dataReader.GetString(dataReader.GetOrdinal("starIcon")),
				dataReader.GetInt32(dataReader.GetOrdinal("starNum")),
				dataReader.GetInt32(dataReader.GetOrdinal("strengthenExp")),
				dataReader.GetInt32(dataReader.GetOrdinal("qualityExp")),
				dataReader.GetInt32(dataReader.GetOrdinal("gold")));
		}

	}
	
}
