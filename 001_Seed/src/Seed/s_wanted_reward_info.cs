/*
 * Maps the s_wanted_reward_info table, with columns rank_range_min, rank_range_max, reward and
 * drop_packet, into read-only records. Every static entry point calls getInstance first, which
 * creates the shared object once and sets tableName. It then forwards to the s_static_info base
 * methods and casts the results back to s_wanted_reward_info_data.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

namespace Seed{
	internal class s_wanted_reward_info:s_static_info
	{
		public s_wanted_reward_info ()
		{
		
		}
		
		private static s_wanted_reward_info mInstance =null;
		
		/// <summary>
		/// Lazy single instance: tableName is set only when the object is first built.
		/// </summary>
		public static s_wanted_reward_info getInstance ()
		{
			if(mInstance == null)
			{
				mInstance = new s_wanted_reward_info ();
				mInstance.tableName = "s_wanted_reward_info";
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
		/// Returns null when the base returns null or a record of another type, because of the as
		/// cast.
		/// </summary>
		public static s_wanted_reward_info_data GetDataById( int id )
		{
			return getInstance()._GetDataById( id ) as s_wanted_reward_info_data;
		}
		
		public static List<s_wanted_reward_info_data> GetDataByQuery( string[] col, string[] op , string[] value )
		{
			List<s_wanted_reward_info_data> list = new List<s_wanted_reward_info_data>();
			
			List<s_static_info_data> med_List = getInstance()._GetDataByQuery( col , op , value );
			
			// Order follows the base result. A non-matching item would be added as null rather
			// than skipped.
			foreach( s_static_info_data item in med_List)
			{
				list.Add(item as s_wanted_reward_info_data);
			}
			
			return list ;
		}
		
		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item( Mono.Data.Sqlite.SqliteDataReader dataReader )
		{				
			// All five columns are integers read by name through GetOrdinal. The positional
			// arguments must stay in constructor order.
			return new s_wanted_reward_info_data(
				 dataReader.GetInt32 ( dataReader.GetOrdinal( "id"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "rank_range_min"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "rank_range_max"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "reward"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "drop_packet"  ) )

			);
		
		}
		
		public class s_wanted_reward_info_data:s_static_info_data
		{
			/// <summary>
			/// The rank bounds are stored as read; this class does not check that min is at most
			/// max.
			/// </summary>
			public readonly int rank_range_min;
			public readonly int rank_range_max;
			public readonly int reward;
			public readonly int drop_packet;
			

			public s_wanted_reward_info_data(
				 int id
				 ,int rank_range_min
				 ,int rank_range_max
				 ,int reward
				 ,int drop_packet
			)
			{
				 this.id = id;
				 this.rank_range_min = rank_range_min;
				 this.rank_range_max = rank_range_max;
				 this.reward = reward;
				 this.drop_packet = drop_packet;
			}
		}
	}
}
