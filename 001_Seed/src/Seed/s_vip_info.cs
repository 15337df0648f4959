/*
 * Reads rows of the s_vip_info SQLite table into read-only s_vip_info_data records and serves them
 * through static methods. Every static call first goes through getInstance, which lazily builds
 * the single table object and sets its tableName. The call is then handed to the matching
 * s_static_info base method, and the base results are cast back to s_vip_info_data. gen_item, an
 * override of the base class, turns the reader's current row into one record. Many columns are
 * kept as raw strings and are not parsed by this class.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

namespace Seed{
	internal class s_vip_info:s_static_info
	{
		public s_vip_info ()
		{
		
		}
		
		/// <summary>
		/// Shared table object, created on first use and never reset by this class.
		/// </summary>
		private static s_vip_info mInstance =null;
		
		public static s_vip_info getInstance ()
		{
			// The first call builds the instance and sets tableName before any base method can
			// run. Later calls return that same object. An instance made directly with the public
			// constructor has no tableName set.
			if(mInstance == null)
			{
				mInstance = new s_vip_info ();
				mInstance.tableName = "s_vip_info";
			}
			return mInstance;
		}
		
		
		public static int GetDataCount()
		{
			return getInstance()._GetDataCount();
		}
		
		/// <summary>
		/// col, op and value pass through unchanged. How they combine into a condition is decided
		/// by the base class.
		/// </summary>
		public static int GetDataCount( string[] col, string[] op , string[] value )
		{		
			return getInstance()._GetDataCount( col , op , value ) ;
		}
		
		/// <summary>
		/// Because the cast uses as, this returns null when the base returns null or an object that
		/// is not s_vip_info_data.
		/// </summary>
		public static s_vip_info_data GetDataById( int id )
		{
			return getInstance()._GetDataById( id ) as s_vip_info_data;
		}
		
		public static List<s_vip_info_data> GetDataByQuery( string[] col, string[] op , string[] value )
		{
			List<s_vip_info_data> list = new List<s_vip_info_data>();
			
			List<s_static_info_data> med_List = getInstance()._GetDataByQuery( col , op , value );
			
			// Keeps the base result order. An empty base list gives an empty list, and any item of
			// another type would be added as null.
			foreach( s_static_info_data item in med_List)
			{
				list.Add(item as s_vip_info_data);
			}
			
			return list ;
		}
		
		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		/// <summary>
		/// Columns are found by name with GetOrdinal, so their order in the table does not matter,
		/// but each named column must exist. The arguments are positional and must follow the
		/// constructor's parameter order. Int columns use GetInt32 and text columns use GetString.
		/// </summary>
		public override s_static_info_data gen_item( Mono.Data.Sqlite.SqliteDataReader dataReader )
		{				
			return new s_vip_info_data(
				 dataReader.GetInt32 ( dataReader.GetOrdinal( "id"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "icon"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "value"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "itemid"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "itemid_money"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "diamond"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "txt"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "txt_top"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "pet_promote"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "strengthbuy"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "pve_experience"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "wanted_challenge"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "samsara"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "sevenwords"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "pve_sweep"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "lucky"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "resetcount"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "resetmoney"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "money"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "awardmultiple"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "taskcount"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "taskmoney"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "taskget"  ) )

			);
		
		}
		
		/// <summary>
		/// Read-only row record: each field is readonly and set once in the constructor.
		/// </summary>
		public class s_vip_info_data:s_static_info_data
		{
			public readonly string icon;
			public readonly int value;
			public readonly string itemid;
			public readonly string itemid_money;
			public readonly int diamond;
			public readonly string txt;
			public readonly int txt_top;
			public readonly int pet_promote;
			public readonly string strengthbuy;
			public readonly int pve_experience;
			public readonly int wanted_challenge;
			public readonly string samsara;
			public readonly int sevenwords;
			public readonly int pve_sweep;
			public readonly string lucky;
			public readonly int resetcount;
			public readonly string resetmoney;
			public readonly string money;
			public readonly int awardmultiple;
			public readonly int taskcount;
			public readonly string taskmoney;
			public readonly int taskget;
			

			public s_vip_info_data(
				 int id
				 ,string icon
				 ,int value
				 ,string itemid
				 ,string itemid_money
				 ,int diamond
				 ,string txt
				 ,int txt_top
				 ,int pet_promote
				 ,string strengthbuy
				 ,int pve_experience
				 ,int wanted_challenge
				 ,string samsara
				 ,int sevenwords
				 ,int pve_sweep
				 ,string lucky
				 ,int resetcount
				 ,string resetmoney
				 ,string money
				 ,int awardmultiple
				 ,int taskcount
				 ,string taskmoney
				 ,int taskget
			)
			{
				 // id is not declared here; it is assigned on the member inherited from
				 // s_static_info_data.
				 this.id = id;
				 this.icon = icon;
				 this.value = value;
				 this.itemid = itemid;
				 this.itemid_money = itemid_money;
				 this.diamond = diamond;
				 this.txt = txt;
				 this.txt_top = txt_top;
				 this.pet_promote = pet_promote;
				 this.strengthbuy = strengthbuy;
				 this.pve_experience = pve_experience;
				 this.wanted_challenge = wanted_challenge;
				 this.samsara = samsara;
				 this.sevenwords = sevenwords;
				 this.pve_sweep = pve_sweep;
				 this.lucky = lucky;
				 this.resetcount = resetcount;
				 this.resetmoney = resetmoney;
				 this.money = money;
				 this.awardmultiple = awardmultiple;
				 this.taskcount = taskcount;
				 this.taskmoney = taskmoney;
				 this.taskget = taskget;
			}
		}
	}
}
