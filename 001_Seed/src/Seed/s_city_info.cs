/*
 * Loads and serves rows of the s_city_info table through one lazily created instance, reached only
 * through static methods. Each static method calls getInstance, which fixes the table name the
 * first time, and then forwards to an inherited underscore method. gen_item builds an
 * s_city_info_data with readonly fields from each SQLite row. The query wrapper copies the base
 * list into a list of that type.
 */
using UnityEngine;
using Seed;
using Mono.Data.Sqlite;
using System.Collections.Generic;

namespace Seed
{
	class s_city_info : s_static_info
	{
		private static s_city_info mInstance = null;
		public static new s_city_info getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new s_city_info();
				// Assigned once, inside the null check, so the name is in place before any
				// inherited method is reached through this singleton.
				mInstance.tableName = "s_city_info";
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

		/// <summary>
		/// Yields null when the base result is null or not an s_city_info_data.
		/// </summary>
		public static s_city_info_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_city_info_data;
		}

		public static List<s_city_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> mRet = getInstance()._GetDataByQuery(col, op, value);
			List<s_city_info_data> mDataList = new List<s_city_info_data>();
			// The typed loop variable casts each base item, so an item of another data type throws
			// here.
			foreach (s_city_info_data item in mRet)
			{
				mDataList.Add(item);
			}
			return mDataList;
		}
		public static void LoadAllData()
        {
            getInstance()._LoadAllData();
        }
		public class s_city_info_data : s_static_info_data
		{
			public readonly int mapName;
			public readonly int iscitymap;
			public readonly int level;
			public readonly string icon;
			public readonly string scene;
			public readonly int type;
			/// <summary>
			/// The start position is three integer columns, so fractional coordinates cannot be
			/// held.
			/// </summary>
			public readonly int startX;
			public readonly int startY;
			public readonly int startZ;
			/// <summary>
			/// The four rotation components are also ints, read with GetInt32 rather than GetFloat.
			/// </summary>
			public readonly int rotationX;
			public readonly int rotationY;
			public readonly int rotationZ;
			public readonly int rotationW;
			/// <summary>
			/// portalPos, sound, openlevel, cityid and effect are kept as raw strings. Note that
			/// openlevel and cityid are strings here, even though level is an int.
			/// </summary>
			public readonly string portalPos;
			public readonly string sound;
			public readonly string openlevel;
			public readonly string cityid;
			public readonly string effect;

			public s_city_info_data( int id , int mapName , int iscitymap , int level , string icon , string scene , int type , int startX , int startY , int startZ , int rotationX , int rotationY , int rotationZ , int rotationW , string portalPos , string sound , string openlevel , string cityid , string effect )
			{
				this.id = id;
				this.mapName = mapName;
				this.iscitymap = iscitymap;
				this.level = level;
				this.icon = icon;
				this.scene = scene;
				this.type = type;
				this.startX = startX;
				this.startY = startY;
				this.startZ = startZ;
				this.rotationX = rotationX;
				this.rotationY = rotationY;
				this.rotationZ = rotationZ;
				this.rotationW = rotationW;
				this.portalPos = portalPos;
				this.sound = sound;
				this.openlevel = openlevel;
				this.cityid = cityid;
				this.effect = effect;
			}
		}

		//sqlreader
		public override s_static_info_data gen_item( Mono.Data.Sqlite.SqliteDataReader dataReader )
		{
			// Nineteen arguments are passed by position. The eight int reads from type through
			// rotationW must keep the constructor's order, because any swap among them compiles
			// unnoticed.
			return new s_city_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")),
				dataReader.GetInt32(dataReader.GetOrdinal("mapName")),
				dataReader.GetInt32(dataReader.GetOrdinal("iscitymap")),
				dataReader.GetInt32(dataReader.GetOrdinal("level")),
				dataReader.GetString(dataReader.GetOrdinal("icon")),
				dataReader.GetString(dataReader.GetOrdinal("scene")),
				dataReader.GetInt32(dataReader.GetOrdinal("type")),
				dataReader.GetInt32(dataReader.GetOrdinal("startX")),
				dataReader.GetInt32(dataReader.GetOrdinal("startY")),
				dataReader.GetInt32(dataReader.GetOrdinal("startZ")),
				dataReader.GetInt32(dataReader.GetOrdinal("rotationX")),
				dataReader.GetInt32(dataReader.GetOrdinal("rotationY")),
				dataReader.GetInt32(dataReader.GetOrdinal("rotationZ")),
				dataReader.GetInt32(dataReader.GetOrdinal("rotationW")),
				dataReader.GetString(dataReader.GetOrdinal("portalPos")),
				dataReader.GetString(dataReader.GetOrdinal("sound")),
				dataReader.GetString(dataReader.GetOrdinal("openlevel")),
				dataReader.GetString(dataReader.GetOrdinal("cityid")),
				dataReader.GetString(dataReader.GetOrdinal("effect")));
		}

	}
	
}
