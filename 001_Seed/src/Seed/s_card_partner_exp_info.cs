/*
 * Exposes the s_card_partner_exp_info table through a lazily created single instance. Its static
 * wrappers forward to the inherited underscore methods after getInstance has set the table name.
 * gen_item builds an s_card_partner_exp_info_data from each row, holding id, level and exp, all
 * read as integers.
 */
using UnityEngine;
using Seed;
using Mono.Data.Sqlite;
using System.Collections.Generic;

namespace Seed
{
	class s_card_partner_exp_info : s_static_info
	{
		private static s_card_partner_exp_info mInstance = null;
		public static new s_card_partner_exp_info getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new s_card_partner_exp_info();
				mInstance.tableName = "s_card_partner_exp_info";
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

		public static s_card_partner_exp_info_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_card_partner_exp_info_data;
		}

		public static List<s_card_partner_exp_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			List<s_static_info_data> mRet = getInstance()._GetDataByQuery(col, op, value);
			List<s_card_partner_exp_info_data> mDataList = new List<s_card_partner_exp_info_data>();
			// The loop casts each base item. For example, three returned items give a new list
			// holding the same three references in the same order.
			foreach (s_card_partner_exp_info_data item in mRet)
			{
				mDataList.Add(item);
			}
			return mDataList;
		}
		public static void LoadAllData()
        {
            getInstance()._LoadAllData();
        }
		public class s_card_partner_exp_info_data : s_static_info_data
		{
			public readonly int level;
			public readonly int exp;

			public s_card_partner_exp_info_data( int id , int level , int exp )
			{
				this.id = id;
				this.level = level;
				this.exp = exp;
			}
		}

		//sqlreader
		public override s_static_info_data gen_item( Mono.Data.Sqlite.SqliteDataReader dataReader )
		{
			// level and exp share a type, so swapping their lines would compile and silently
			// exchange the values.
			return new s_card_partner_exp_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")),
				dataReader.GetInt32(dataReader.GetOrdinal("level")),
				dataReader.GetInt32(dataReader.GetOrdinal("exp")));
		}

	}
	
}
