using System.Collections.Generic;
using Mono.Data.Sqlite;
namespace Seed
{
	/// <summary>
	/// Serves rows of the s_expression_info table as read-only records through one shared instance.
	/// getInstance creates that instance on first use and sets its tableName, and the static
	/// methods forward to the inherited base methods on it. gen_item reads 19 columns per row:
	/// image is the only string, and the other 18, id included, are ints.
	/// </summary>
	internal class s_expression_info : s_static_info
	{
		public s_expression_info()
		{
		}
		private static s_expression_info mInstance = null;
		
		static public s_expression_info getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new s_expression_info();
				// Set once, before the instance is first returned, so the base methods always see
				// this table name.
				mInstance.tableName = "s_expression_info";
			}
			return mInstance;
		}
		
		static public int GetDataCount()
		{
			return getInstance()._GetDataCount();
		}
		
		static public int GetDataCount(string[] col,string[] op,string[] value)
		{
			return getInstance()._GetDataCount(col,op,value);
		}
		
		static public s_expression_info.s_expression_info_data GetDataById(int id)
		{
			return getInstance()._GetDataById(id) as s_expression_info.s_expression_info_data;
		}
		
		static public List<s_expression_info.s_expression_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{
			List<s_static_info_data> dataList = getInstance()._GetDataByQuery(col,op,value);
			List<s_expression_info.s_expression_info_data> returnList = new List<s_expression_info.s_expression_info_data>();
			// Each element is cast to s_expression_info_data as it is enumerated. An element of
			// another type throws here, and an empty base result leaves returnList empty.
			foreach (s_expression_info.s_expression_info_data data in dataList){
				returnList.Add(data);
			}
			return returnList;
		}
		
		static public void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(SqliteDataReader dataReader){
			// Arguments must follow the constructor's parameter order exactly. From name through
			// fighting, 16 int parameters follow one another, so any two of them could be swapped
			// without a compile error and the wrong column would land in each field. A NULL in any
			// of these cells makes GetInt32 fail for the whole row.
			return new s_expression_info.s_expression_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")),dataReader.GetInt32(dataReader.GetOrdinal("requireCareer")),dataReader.GetString(dataReader.GetOrdinal("image")),dataReader.GetInt32(dataReader.GetOrdinal("name")),dataReader.GetInt32(dataReader.GetOrdinal("stepNum")),dataReader.GetInt32(dataReader.GetOrdinal("value01")),dataReader.GetInt32(dataReader.GetOrdinal("value02")),dataReader.GetInt32(dataReader.GetOrdinal("number")),dataReader.GetInt32(dataReader.GetOrdinal("damage")),dataReader.GetInt32(dataReader.GetOrdinal("magicPower")),dataReader.GetInt32(dataReader.GetOrdinal("armor")),dataReader.GetInt32(dataReader.GetOrdinal("magicDefence")),dataReader.GetInt32(dataReader.GetOrdinal("hp")),dataReader.GetInt32(dataReader.GetOrdinal("manaRegen")),dataReader.GetInt32(dataReader.GetOrdinal("hit")),dataReader.GetInt32(dataReader.GetOrdinal("dodge")),dataReader.GetInt32(dataReader.GetOrdinal("criticalStrike")),dataReader.GetInt32(dataReader.GetOrdinal("resilience")),dataReader.GetInt32(dataReader.GetOrdinal("fighting")));
		}
		
		public class s_expression_info_data: s_static_info_data
		{
			/// <summary>
			/// The fields are readonly, so a record's values are fixed once the constructor
			/// returns.
			/// </summary>
			public readonly int	requireCareer;
			public readonly string			image;
			public readonly int	name;
			public readonly int	stepNum;
			public readonly int	value01;
			public readonly int	value02;
            public readonly int number;
            public readonly int damage;
            public readonly int magicPower; 
            public readonly int armor;  
            public readonly int	magicDefence;
            public readonly int hp;		
            public readonly int manaRegen; 
            public readonly int hit;			
            public readonly int dodge;
            public readonly int	criticalStrike;
            public readonly int resilience;		
            public readonly int fighting;			
			/// <summary>
			/// The parameter order is the contract that gen_item relies on. If a column is added or
			/// reordered, change this signature and the gen_item call together.
			/// </summary>
			public s_expression_info_data(int id,int	requireCareer,
				string	image,
				int	name,
				int	stepNum,
				int	value01,
				int	value02,
                int number,
                int damage,
                int magicPower,  
                int armor,   
                int	magicDefence,
                int hp,		  
                int manaRegen,   
                int hit,		  	
                int dodge,
                int	criticalStrike,
                int resilience,		
                int fighting
            ){
				// id is not declared in this class, so it is the inherited field, and it is set
				// here in the constructor body.
				this.id = id;
				this.requireCareer = requireCareer;
				this.image = image;
				this.name = name;
				this.stepNum = stepNum;
				this.value01 = value01;
				this.value02 = value02;
                this.number = number;
                this.damage = damage;
                this.magicPower = magicPower;  
                this.armor = armor;  
                this.magicDefence = magicDefence;
                this.hp = hp;		  
                this.manaRegen = manaRegen;  
                this.hit = hit;		
                this.dodge = dodge;
                this.criticalStrike = criticalStrike;
                this.resilience = resilience;		
                this.fighting = fighting;			
			}
		}
	}
}
