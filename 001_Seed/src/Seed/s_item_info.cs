/*
 * Maps the s_item_info table, 29 columns per row, onto immutable s_item_info_data objects and
 * exposes them through static methods. getInstance lazily creates the single instance those
 * methods use and sets its table name before returning it. Each wrapper then forwards to an
 * inherited underscore method, and the typed wrappers cast the base-class results back to
 * s_item_info_data. gen_item is the row conversion: it reads each column by name from the current
 * SqliteDataReader row and passes the values positionally to the data constructor.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    /// <summary>
    /// 道具表
    /// </summary>
    class s_item_info : s_static_info
    {
        public s_item_info() { }

		static s_item_info mInstance = null;
		public static s_item_info getInstance()
		{
		    if (mInstance == null)
		    {
		        mInstance = new s_item_info();
                // Assigned inside the null check, so it happens exactly once, when the instance is
                // first created.
                mInstance.tableName = "s_item_info";
		    }
		    
		    return mInstance;
		}
		

		/// <summary>
		/// One row of the item table: 28 fields declared here plus id from the base, all readonly,
		/// so a loaded object never changes after construction.
		/// </summary>
		public class s_item_info_data : s_static_info_data
		{
			/// <summary>
			/// Sixteen of the fields are int and twelve are string, matching the GetInt32 and
			/// GetString calls in gen_item; changing a field's type requires changing its read too.
			/// </summary>
			public readonly int name;
			public readonly int quality;
			public readonly int petquality;
			public readonly int describe1;
			public readonly int describe2;
			public readonly int describe3;
			public readonly string icon;
			public readonly string mesh;
			public readonly string effect;
			public readonly int requireCareer;
			public readonly int requireLevel;
			public readonly int bigtype;
			public readonly int smalltype;
			public readonly int period;
			/// <summary>
			/// These five are strings stored exactly as read; this class does not parse them.
			/// </summary>
			public readonly string properties;
			public readonly string propertiesValue;
			public readonly string propertiesValueUp;
			public readonly string addProperties;
			public readonly string addPropertiesValue;
			public readonly int fighting;
			public readonly string GemstoneType;
			public readonly string giftSum;
			public readonly string decomposition;
			public readonly string instanceid;
			public readonly int goldSale;
			public readonly int upgradeexp;
			public readonly int petid;
			public readonly int dangci;

			public s_item_info_data(
				int id,
				int name,
				int quality,
				int petquality,
				int describe1,
				int describe2,
				int describe3,
				string icon,
				string mesh,
				string effect,
				int requireCareer,
				int requireLevel,
				int bigtype,
				int smalltype,
				int period,
				string properties,
				string propertiesValue,
				string propertiesValueUp,
				string addProperties,
				string addPropertiesValue,
				int fighting,
				string GemstoneType,
				string giftSum,
				string decomposition,
				string instanceid,
				int goldSale,
				int upgradeexp,
				int petid,
				int dangci
			)
			{
				this.id = id;
				this.name = name;
				this.quality = quality;
				this.petquality = petquality;
				this.describe1 = describe1;
				this.describe2 = describe2;
				this.describe3 = describe3;
				this.icon = icon;
				this.mesh = mesh;
				this.effect = effect;
				this.requireCareer = requireCareer;
				this.requireLevel = requireLevel;
				this.bigtype = bigtype;
				this.smalltype = smalltype;
				this.period = period;
				this.properties = properties;
				this.propertiesValue = propertiesValue;
				this.propertiesValueUp = propertiesValueUp;
				this.addProperties = addProperties;
				this.addPropertiesValue = addPropertiesValue;
				this.fighting = fighting;
				this.GemstoneType = GemstoneType;
				this.giftSum = giftSum;
				this.decomposition = decomposition;
				this.instanceid = instanceid;
				this.goldSale = goldSale;
				this.upgradeexp = upgradeexp;
				this.petid = petid;
				this.dangci = dangci;
			}
		}

        public static int GetDataCount()
        {
            // Counts all rows via the inherited _GetDataCount with no filter.
            return getInstance()._GetDataCount();
        }

        public static int GetDataCount(string[] col,string[] op,string[] value)
        {
            return getInstance()._GetDataCount(col, op, value);
        }

        public static s_item_info_data GetDataById(int id)
        {
            // Returns null, not an exception, when the inherited lookup gives null or a non-item
            // object.
            return getInstance()._GetDataById(id) as s_item_info_data;
        }

        public static List<s_item_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            List<s_static_info_data> list = getInstance()._GetDataByQuery(col, op, value);
            List<s_item_info_data> new_list = new List<s_item_info_data>();
            // The explicit foreach type casts each element, so anything other than
            // s_item_info_data throws InvalidCastException. An empty result yields an empty list.
            foreach (s_item_info_data data in list)
            {
                new_list.Add(data);
            }
            return new_list;
        }

        public static void LoadAllData()
        {
            getInstance()._LoadAllData();
        }

        public override s_static_info_data gen_item(SqliteDataReader dataReader)
        {
            // Parameter order is the only guard for runs of same-typed columns. id through
            // describe3 are seven consecutive GetInt32 reads, requireCareer through period are
            // five more, and properties through addPropertiesValue are five consecutive GetString
            // reads. Moving a line within such a run compiles yet fills the wrong field.
            s_static_info_data data = new s_item_info_data(
				dataReader.GetInt32(dataReader.GetOrdinal("id")), 
				dataReader.GetInt32(dataReader.GetOrdinal("name")), 
				dataReader.GetInt32(dataReader.GetOrdinal("quality")), 
				dataReader.GetInt32(dataReader.GetOrdinal("petquality")), 
				dataReader.GetInt32(dataReader.GetOrdinal("describe1")), 
				dataReader.GetInt32(dataReader.GetOrdinal("describe2")), 
				dataReader.GetInt32(dataReader.GetOrdinal("describe3")), 
				dataReader.GetString(dataReader.GetOrdinal("icon")), 
				dataReader.GetString(dataReader.GetOrdinal("mesh")), 
				dataReader.GetString(dataReader.GetOrdinal("effect")), 
				dataReader.GetInt32(dataReader.GetOrdinal("requireCareer")), 
				dataReader.GetInt32(dataReader.GetOrdinal("requireLevel")), 
				dataReader.GetInt32(dataReader.GetOrdinal("bigtype")), 
				dataReader.GetInt32(dataReader.GetOrdinal("smalltype")), 
				dataReader.GetInt32(dataReader.GetOrdinal("period")), 
				dataReader.GetString(dataReader.GetOrdinal("properties")), 
				dataReader.GetString(dataReader.GetOrdinal("propertiesValue")), 
				dataReader.GetString(dataReader.GetOrdinal("propertiesValueUp")), 
				dataReader.GetString(dataReader.GetOrdinal("addProperties")), 
				dataReader.GetString(dataReader.GetOrdinal("addPropertiesValue")), 
				dataReader.GetInt32(dataReader.GetOrdinal("fighting")), 
				dataReader.GetString(dataReader.GetOrdinal("GemstoneType")), 
				dataReader.GetString(dataReader.GetOrdinal("giftSum")), 
				dataReader.GetString(dataReader.GetOrdinal("decomposition")), 
				dataReader.GetString(dataReader.GetOrdinal("instanceid")), 
				dataReader.GetInt32(dataReader.GetOrdinal("goldSale")), 
				dataReader.GetInt32(dataReader.GetOrdinal("upgradeexp")), 
				dataReader.GetInt32(dataReader.GetOrdinal("petid")), 
				dataReader.GetInt32(dataReader.GetOrdinal("dangci"))
			);
            return data;
        }
    }

}
