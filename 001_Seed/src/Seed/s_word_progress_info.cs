/*
 * Reads the s_word_progress_info table into read-only records whose seven columns (id, type,
 * level, progress, properties, rolelevel, level_text) are all integers. getInstance lazily creates
 * the one shared table object and sets its tableName. The static methods use it to call the
 * s_static_info base and cast the returned records to s_word_progress_info_data.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

namespace Seed{
	internal class s_word_progress_info:s_static_info
	{
		public s_word_progress_info ()
		{
		
		}
		
		private static s_word_progress_info mInstance =null;
		
		/// <summary>
		/// Builds and names the instance on the first call only; later calls return it unchanged.
		/// </summary>
		public static s_word_progress_info getInstance ()
		{
			if(mInstance == null)
			{
				mInstance = new s_word_progress_info ();
				mInstance.tableName = "s_word_progress_info";
			}
			return mInstance;
		}
		
		
		public static int GetDataCount()
		{
			return getInstance()._GetDataCount();
		}
		
		public static int GetDataCount( string[] col, string[] op , string[] value )
		{		
			return getInstance()._GetDataCount( col , op , value ) ;
		}
		
		/// <summary>
		/// The as cast makes this null when no record is found or the record is of another type.
		/// </summary>
		public static s_word_progress_info_data GetDataById( int id )
		{
			return getInstance()._GetDataById( id ) as s_word_progress_info_data;
		}
		
		public static List<s_word_progress_info_data> GetDataByQuery( string[] col, string[] op , string[] value )
		{
			List<s_word_progress_info_data> list = new List<s_word_progress_info_data>();
			
			List<s_static_info_data> med_List = getInstance()._GetDataByQuery( col , op , value );
			
			// Keeps base order; an item of another type would be stored as null.
			foreach( s_static_info_data item in med_List)
			{
				list.Add(item as s_word_progress_info_data);
			}
			
			return list ;
		}
		
		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item( Mono.Data.Sqlite.SqliteDataReader dataReader )
		{				
			// Each column is looked up by name and read with GetInt32. The argument order must
			// match the constructor's parameter list.
			return new s_word_progress_info_data(
				 dataReader.GetInt32 ( dataReader.GetOrdinal( "id"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "type"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "level"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "progress"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "properties"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "rolelevel"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "level_text"  ) )

			);
		
		}
		
		public class s_word_progress_info_data:s_static_info_data
		{
			public readonly int type;
			public readonly int level;
			public readonly int progress;
			public readonly int properties;
			public readonly int rolelevel;
			/// <summary>
			/// level_text is read from an integer column, not a text one.
			/// </summary>
			public readonly int level_text;
			

			public s_word_progress_info_data(
				 int id
				 ,int type
				 ,int level
				 ,int progress
				 ,int properties
				 ,int rolelevel
				 ,int level_text
			)
			{
				 // Sets the id inherited from s_static_info_data.
				 this.id = id;
				 this.type = type;
				 this.level = level;
				 this.progress = progress;
				 this.properties = properties;
				 this.rolelevel = rolelevel;
				 this.level_text = level_text;
			}
		}
	}
}
