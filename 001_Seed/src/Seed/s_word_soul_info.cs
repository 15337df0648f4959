/*
 * Turns rows of the s_word_soul_info table into read-only s_word_soul_info_data records of
 * forty-eight columns. Like the other table classes, every static call passes through getInstance,
 * which creates one shared object with its tableName on first use. It then goes to the
 * s_static_info base, whose results are cast to the record type. A row carries a header (id, type,
 * text, image, icon), six repeated groups of place, position, ziyuan_type, item, number and level
 * columns, three attribute/value string pairs, and requireCareer.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

namespace Seed{
	internal class s_word_soul_info:s_static_info
	{
		public s_word_soul_info ()
		{
		
		}
		
		private static s_word_soul_info mInstance =null;
		
		/// <summary>
		/// The instance and its tableName are set up on the first call; later calls reuse it.
		/// </summary>
		public static s_word_soul_info getInstance ()
		{
			if(mInstance == null)
			{
				mInstance = new s_word_soul_info ();
				mInstance.tableName = "s_word_soul_info";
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
		/// Returns null for no match, or when the base result is not s_word_soul_info_data, because
		/// the cast uses as.
		/// </summary>
		public static s_word_soul_info_data GetDataById( int id )
		{
			return getInstance()._GetDataById( id ) as s_word_soul_info_data;
		}
		
		public static List<s_word_soul_info_data> GetDataByQuery( string[] col, string[] op , string[] value )
		{
			List<s_word_soul_info_data> list = new List<s_word_soul_info_data>();
			
			List<s_static_info_data> med_List = getInstance()._GetDataByQuery( col , op , value );
			
			// The typed list keeps the base order. An empty result gives an empty list, and a
			// record of another type becomes a null entry.
			foreach( s_static_info_data item in med_List)
			{
				list.Add(item as s_word_soul_info_data);
			}
			
			return list ;
		}
		
		public static void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item( Mono.Data.Sqlite.SqliteDataReader dataReader )
		{				
			// The forty-eight arguments are positional and must follow the constructor's parameter
			// order exactly. Columns are found by name, so the table's own column order does not
			// matter, but each name must exist. Swapping two int columns here would compile but
			// put values in the wrong fields.
			return new s_word_soul_info_data(
				 dataReader.GetInt32 ( dataReader.GetOrdinal( "id"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "type"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "text"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "image"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "icon"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "place1Id"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "position1"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "ziyuan_type"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "item"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "number1"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "level"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "place2Id"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "position2"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "ziyuan_type2"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "item2"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "number2"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "level2"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "place3Id"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "position3"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "ziyuan_type3"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "item3"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "number3"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "level3"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "place4Id"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "position4"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "ziyuan_type4"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "item4"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "number4"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "level4"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "place5Id"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "position5"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "ziyuan_type5"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "item5"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "number5"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "level5"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "place6Id"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "position6"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "ziyuan_type6"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "item6"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "number6"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "level6"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "attribute1"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "value1"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "attribute2"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "value2"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "attribute3"  ) )
				 ,dataReader.GetString ( dataReader.GetOrdinal( "value3"  ) )
				 ,dataReader.GetInt32 ( dataReader.GetOrdinal( "requireCareer"  ) )

			);
		
		}
		
		/// <summary>
		/// Read-only record for one row; each field is assigned once in the constructor.
		/// </summary>
		public class s_word_soul_info_data:s_static_info_data
		{
			public readonly int type;
			/// <summary>
			/// text is read from an integer column, while image and icon are strings.
			/// </summary>
			public readonly int text;
			public readonly string image;
			public readonly string icon;
			/// <summary>
			/// First group. Its ziyuan_type, item and level fields carry no 1 suffix, unlike
			/// place1Id, position1 and number1, so group n's fields are named ziyuan_typen, itemn
			/// and leveln only for n from 2 to 6.
			/// </summary>
			public readonly int place1Id;
			public readonly string position1;
			public readonly int ziyuan_type;
			public readonly int item;
			public readonly int number1;
			public readonly int level;
			/// <summary>
			/// Groups 2 to 6 repeat the first group's layout, with the group number appended to
			/// every name.
			/// </summary>
			public readonly int place2Id;
			public readonly string position2;
			public readonly int ziyuan_type2;
			public readonly int item2;
			public readonly int number2;
			public readonly int level2;
			public readonly int place3Id;
			public readonly string position3;
			public readonly int ziyuan_type3;
			public readonly int item3;
			public readonly int number3;
			public readonly int level3;
			public readonly int place4Id;
			public readonly string position4;
			public readonly int ziyuan_type4;
			public readonly int item4;
			public readonly int number4;
			public readonly int level4;
			public readonly int place5Id;
			public readonly string position5;
			public readonly int ziyuan_type5;
			public readonly int item5;
			public readonly int number5;
			public readonly int level5;
			public readonly int place6Id;
			public readonly string position6;
			public readonly int ziyuan_type6;
			public readonly int item6;
			public readonly int number6;
			public readonly int level6;
			/// <summary>
			/// Three attribute/value pairs, all kept as unparsed strings.
			/// </summary>
			public readonly string attribute1;
			public readonly string value1;
			public readonly string attribute2;
			public readonly string value2;
			public readonly string attribute3;
			public readonly string value3;
			/// <summary>
			/// requireCareer is read as an integer column.
			/// </summary>
			public readonly int requireCareer;
			

			public s_word_soul_info_data(
				 int id
				 ,int type
				 ,int text
				 ,string image
				 ,string icon
				 ,int place1Id
				 ,string position1
				 ,int ziyuan_type
				 ,int item
				 ,int number1
				 ,int level
				 ,int place2Id
				 ,string position2
				 ,int ziyuan_type2
				 ,int item2
				 ,int number2
				 ,int level2
				 ,int place3Id
				 ,string position3
				 ,int ziyuan_type3
				 ,int item3
				 ,int number3
				 ,int level3
				 ,int place4Id
				 ,string position4
				 ,int ziyuan_type4
				 ,int item4
				 ,int number4
				 ,int level4
				 ,int place5Id
				 ,string position5
				 ,int ziyuan_type5
				 ,int item5
				 ,int number5
				 ,int level5
				 ,int place6Id
				 ,string position6
				 ,int ziyuan_type6
				 ,int item6
				 ,int number6
				 ,int level6
				 ,string attribute1
				 ,string value1
				 ,string attribute2
				 ,string value2
				 ,string attribute3
				 ,string value3
				 ,int requireCareer
			)
			{
				 // id is the member inherited from s_static_info_data.
				 this.id = id;
				 this.type = type;
				 this.text = text;
				 this.image = image;
				 this.icon = icon;
				 this.place1Id = place1Id;
				 this.position1 = position1;
				 this.ziyuan_type = ziyuan_type;
				 this.item = item;
				 this.number1 = number1;
				 this.level = level;
				 this.place2Id = place2Id;
				 this.position2 = position2;
				 this.ziyuan_type2 = ziyuan_type2;
				 this.item2 = item2;
				 this.number2 = number2;
				 this.level2 = level2;
				 this.place3Id = place3Id;
				 this.position3 = position3;
				 this.ziyuan_type3 = ziyuan_type3;
				 this.item3 = item3;
				 this.number3 = number3;
				 this.level3 = level3;
				 this.place4Id = place4Id;
				 this.position4 = position4;
				 this.ziyuan_type4 = ziyuan_type4;
				 this.item4 = item4;
				 this.number4 = number4;
				 this.level4 = level4;
				 this.place5Id = place5Id;
				 this.position5 = position5;
				 this.ziyuan_type5 = ziyuan_type5;
				 this.item5 = item5;
				 this.number5 = number5;
				 this.level5 = level5;
				 this.place6Id = place6Id;
				 this.position6 = position6;
				 this.ziyuan_type6 = ziyuan_type6;
				 this.item6 = item6;
				 this.number6 = number6;
				 this.level6 = level6;
				 this.attribute1 = attribute1;
				 this.value1 = value1;
				 this.attribute2 = attribute2;
				 this.value2 = value2;
				 this.attribute3 = attribute3;
				 this.value3 = value3;
				 this.requireCareer = requireCareer;
			}
		}
	}
}
