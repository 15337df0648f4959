/*
 * Turns rows of the s_wing_info table into read-only s_wing_info_data records. getInstance builds
 * one shared object on first use and sets its tableName, and every static method routes through it
 * to the s_static_info base. Lookups cast the base results to the wing record type. gen_item reads
 * the id, wing_id, wing_star, wing_level_c, name_id and level_limit columns as integers. It reads
 * model_id, meterial_type, meterial_id, num, propertiesId and properties_num as strings.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

namespace Seed{
	internal class s_wing_info:s_static_info
	{
		public s_wing_info ()
		{
		
		}
		
		private static s_wing_info mInstance =null;
		
		/// <summary>
		/// The first call creates the instance and assigns tableName; every later call gets that
		/// same object.
		/// </summary>
		public static s_wing_info getInstance ()
		{
			if(mInstance == null)
			{
				mInstance = new s_wing_info ();
				mInstance.tableName = "s_wing_info";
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
		/// With the as cast, a missing row or a record of another type both come back as null.
		/// </summary>
		public static s_wing_info_data GetDataById( int id )
		{
			return getInstance()._GetDataById( id ) as s_wing_info_data;
		}
		
		public static List<s_wing_info_data> GetDataByQuery( string[] col, string[] op , string[] value )
		{
			List<s_wing_info_data> list = new List<s_wing_info_data>();
			
			List<s_static_info_data> med_List = getInstance()._GetDataByQuery( col , op , value );
			
			// Copies in base order; an empty query result returns an empty list.
			foreach( s_static_info_data item in med_List)
			{
				list.Add(item as s_wing_info_data);
			}
			
			return list ;
		}
		
		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item( Mono.Data.Sqlite.SqliteDataReader dataReader )
		{				
			// Columns are matched by name, so table column order is irrelevant. The arguments are
			// positional and must line up with the constructor.
			return new s_wing_info_data(
				 dataReader.GetInt32 ( dataReader.GetOrdinal( "id"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "wing_id"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "wing_star"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "wing_level_c"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "name_id"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "model_id"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "level_limit"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "meterial_type"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "meterial_id"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "num"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "propertiesId"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "properties_num"  ) )

			);
		
		}
		
		public class s_wing_info_data:s_static_info_data
		{
			public readonly int wing_id;
			public readonly int wing_star;
			public readonly int wing_level_c;
			public readonly int name_id;
			/// <summary>
			/// model_id and the material, num and properties columns are held as unparsed text;
			/// this class does not split or convert them.
			/// </summary>
			public readonly string model_id;
			public readonly int level_limit;
			public readonly string meterial_type;
			public readonly string meterial_id;
			public readonly string num;
			public readonly string propertiesId;
			public readonly string properties_num;
			

			public s_wing_info_data(
				 int id
				 ,int wing_id
				 ,int wing_star
				 ,int wing_level_c
				 ,int name_id
				 ,string model_id
				 ,int level_limit
				 ,string meterial_type
				 ,string meterial_id
				 ,string num
				 ,string propertiesId
				 ,string properties_num
			)
			{
				 // Assigns the id inherited from s_static_info_data.
				 this.id = id;
				 this.wing_id = wing_id;
				 this.wing_star = wing_star;
				 this.wing_level_c = wing_level_c;
				 this.name_id = name_id;
				 this.model_id = model_id;
				 this.level_limit = level_limit;
				 this.meterial_type = meterial_type;
				 this.meterial_id = meterial_id;
				 this.num = num;
				 this.propertiesId = propertiesId;
				 this.properties_num = properties_num;
			}
		}
	}
}
