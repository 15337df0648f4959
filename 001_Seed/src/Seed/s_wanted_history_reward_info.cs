/*
 * Loads rows of the s_wanted_history_reward_info table into records of level_min, level_max and
 * coin, all read as integers. Static methods reach the base s_static_info queries through a lazily
 * created single instance whose tableName is set on creation. Typed wrappers cast the base results
 * to s_wanted_history_reward_info_data.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

namespace Seed{
	internal class s_wanted_history_reward_info:s_static_info
	{
		public s_wanted_history_reward_info ()
		{
		
		}
		
		private static s_wanted_history_reward_info mInstance =null;
		
		/// <summary>
		/// Creates the instance and sets its tableName on the first call only, then keeps returning
		/// it.
		/// </summary>
		public static s_wanted_history_reward_info getInstance ()
		{
			if(mInstance == null)
			{
				mInstance = new s_wanted_history_reward_info ();
				mInstance.tableName = "s_wanted_history_reward_info";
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
		/// Yields null if the base finds nothing or returns another type, since the cast uses as.
		/// </summary>
		public static s_wanted_history_reward_info_data GetDataById( int id )
		{
			return getInstance()._GetDataById( id ) as s_wanted_history_reward_info_data;
		}
		
		public static List<s_wanted_history_reward_info_data> GetDataByQuery( string[] col, string[] op , string[] value )
		{
			List<s_wanted_history_reward_info_data> list = new List<s_wanted_history_reward_info_data>();
			
			List<s_static_info_data> med_List = getInstance()._GetDataByQuery( col , op , value );
			
			foreach( s_static_info_data item in med_List)
			{
				list.Add(item as s_wanted_history_reward_info_data);
			}
			
			return list ;
		}
		
		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item( Mono.Data.Sqlite.SqliteDataReader dataReader )
		{				
			// Builds a record from the current row, finding columns by name. Argument order must
			// match the constructor's parameters.
			return new s_wanted_history_reward_info_data(
				 dataReader.GetInt32 ( dataReader.GetOrdinal( "id"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "level_min"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "level_max"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "coin"  ) )

			);
		
		}
		
		public class s_wanted_history_reward_info_data:s_static_info_data
		{
			/// <summary>
			/// level_min and level_max are kept exactly as stored; no ordering between them is
			/// enforced here.
			/// </summary>
			public readonly int level_min;
			public readonly int level_max;
			public readonly int coin;
			

			public s_wanted_history_reward_info_data(
				 int id
				 ,int level_min
				 ,int level_max
				 ,int coin
			)
			{
				 // id belongs to the inherited s_static_info_data, not to this class.
				 this.id = id;
				 this.level_min = level_min;
				 this.level_max = level_max;
				 this.coin = coin;
			}
		}
	}
}
