/*
 * Loads rows of the s_word_info table into read-only s_word_info_data records. Static calls go
 * through getInstance, which creates the single table object once with its tableName, and then
 * through the s_static_info base methods, whose results are cast to s_word_info_data. Apart from
 * the integer id, every stat column (HP, damage, armor, hit, dodge, criticalStrike, resilience,
 * criticalStrikeDamage) is read with GetString.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

namespace Seed{
	internal class s_word_info:s_static_info
	{
		public s_word_info ()
		{
		
		}
		
		private static s_word_info mInstance =null;
		
		/// <summary>
		/// Lazy creation: tableName is set when the instance is first built and never changed
		/// afterwards.
		/// </summary>
		public static s_word_info getInstance ()
		{
			if(mInstance == null)
			{
				mInstance = new s_word_info ();
				mInstance.tableName = "s_word_info";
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
		/// Returns null for no match or for a base result that is not s_word_info_data.
		/// </summary>
		public static s_word_info_data GetDataById( int id )
		{
			return getInstance()._GetDataById( id ) as s_word_info_data;
		}
		
		public static List<s_word_info_data> GetDataByQuery( string[] col, string[] op , string[] value )
		{
			List<s_word_info_data> list = new List<s_word_info_data>();
			
			List<s_static_info_data> med_List = getInstance()._GetDataByQuery( col , op , value );
			
			foreach( s_static_info_data item in med_List)
			{
				list.Add(item as s_word_info_data);
			}
			
			return list ;
		}
		
		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item( Mono.Data.Sqlite.SqliteDataReader dataReader )
		{				
			// Reads the current row by column name. Only id uses GetInt32, and the eight stat
			// columns use GetString, in constructor order.
			return new s_word_info_data(
				 dataReader.GetInt32 ( dataReader.GetOrdinal( "id"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "HP"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "damage"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "armor"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "hit"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "dodge"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "criticalStrike"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "resilience"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "criticalStrikeDamage"  ) )

			);
		
		}
		
		public class s_word_info_data:s_static_info_data
		{
			/// <summary>
			/// The stat values stay as strings; this class does not convert them to numbers.
			/// </summary>
			public readonly string HP;
			public readonly string damage;
			public readonly string armor;
			public readonly string hit;
			public readonly string dodge;
			public readonly string criticalStrike;
			public readonly string resilience;
			public readonly string criticalStrikeDamage;
			

			public s_word_info_data(
				 int id
				 ,string HP
				 ,string damage
				 ,string armor
				 ,string hit
				 ,string dodge
				 ,string criticalStrike
				 ,string resilience
				 ,string criticalStrikeDamage
			)
			{
				 // id is the inherited s_static_info_data member.
				 this.id = id;
				 this.HP = HP;
				 this.damage = damage;
				 this.armor = armor;
				 this.hit = hit;
				 this.dodge = dodge;
				 this.criticalStrike = criticalStrike;
				 this.resilience = resilience;
				 this.criticalStrikeDamage = criticalStrikeDamage;
			}
		}
	}
}
