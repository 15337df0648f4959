/*
 * Exposes the s_effect_info table through one lazily created instance, reached through static
 * methods. Each of them calls getInstance, so the table name is set once before the call is
 * forwarded to an inherited underscore method. gen_item reads each row into an s_effect_info_data
 * that mixes strings, ints and floats. The typed wrappers cast the base results to that class.
 */
using UnityEngine;
using Seed;
using Mono.Data.Sqlite;
using System.Collections.Generic;

namespace Seed
{
	class s_effect_info : s_static_info
	{
		private static s_effect_info mInstance = null;
		public static new s_effect_info getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new s_effect_info();
				mInstance.tableName = "s_effect_info";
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

		public static s_effect_info_data GetDataById(int id)
		{
			// The as cast gives null when the base result is null or of another type, so callers
			// must check before reading fields.
			return getInstance()._GetDataById(id) as s_effect_info_data;
		}

		public static List<s_effect_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> mRet = getInstance()._GetDataByQuery(col, op, value);
			List<s_effect_info_data> mDataList = new List<s_effect_info_data>();
			// Casts each item; an item of another type throws here.
			foreach (s_effect_info_data item in mRet)
			{
				mDataList.Add(item);
			}
			return mDataList;
		}
		public static void LoadAllData()
        {
            getInstance()._LoadAllData();
        }
		public class s_effect_info_data : s_static_info_data
		{
			public readonly string resName;
			public readonly int destoryType;
			/// <summary>
			/// destoryTime is a float read with GetFloat, unlike the int destoryType beside it.
			/// </summary>
			public readonly float destoryTime;
			public readonly int showLevel;
			public readonly int hookType;
			public readonly string hookName;
			/// <summary>
			/// Hook position and size are three floats each, kept as separate fields rather than a
			/// Unity vector.
			/// </summary>
			public readonly float hookPosX;
			public readonly float hookPosY;
			public readonly float hookPosZ;
			public readonly float sizeX;
			public readonly float sizeY;
			public readonly float sizeZ;

			public s_effect_info_data( int id , string resName , int destoryType , float destoryTime , int showLevel , int hookType , string hookName , float hookPosX , float hookPosY , float hookPosZ , float sizeX , float sizeY , float sizeZ )
			{
				this.id = id;
				this.resName = resName;
				this.destoryType = destoryType;
				this.destoryTime = destoryTime;
				this.showLevel = showLevel;
				this.hookType = hookType;
				this.hookName = hookName;
				this.hookPosX = hookPosX;
				this.hookPosY = hookPosY;
				this.hookPosZ = hookPosZ;
				this.sizeX = sizeX;
				this.sizeY = sizeY;
				this.sizeZ = sizeZ;
			}
		}

		//sqlreader
		public override s_static_info_data gen_item( Mono.Data.Sqlite.SqliteDataReader dataReader )
		{
			// The six float reads at the end, from hookPosX to sizeZ, must keep the constructor's
			// order. A swap among them compiles and silently moves values between fields.
			return new s_effect_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")),
				dataReader.GetString(dataReader.GetOrdinal("resName")),
				dataReader.GetInt32(dataReader.GetOrdinal("destoryType")),
				dataReader.GetFloat(dataReader.GetOrdinal("destoryTime")),
				dataReader.GetInt32(dataReader.GetOrdinal("showLevel")),
				dataReader.GetInt32(dataReader.GetOrdinal("hookType")),
				dataReader.GetString(dataReader.GetOrdinal("hookName")),
				dataReader.GetFloat(dataReader.GetOrdinal("hookPosX")),
				dataReader.GetFloat(dataReader.GetOrdinal("hookPosY")),
				dataReader.GetFloat(dataReader.GetOrdinal("hookPosZ")),
				dataReader.GetFloat(dataReader.GetOrdinal("sizeX")),
				dataReader.GetFloat(dataReader.GetOrdinal("sizeY")),
				dataReader.GetFloat(dataReader.GetOrdinal("sizeZ")));
		}

	}
	
}
