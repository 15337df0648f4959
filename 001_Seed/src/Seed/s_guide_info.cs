/*
 * Serves rows of the s_guide_info table as read-only records through one shared instance that
 * getInstance creates on first use and names. The static methods delegate to the inherited base
 * methods and narrow their results to s_guide_info_data. gen_item maps 20 columns per row: seven
 * ints, id included, and thirteen strings. is_save and skip are kept as strings, not parsed into
 * other types.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
namespace Seed
{
	internal class s_guide_info : s_static_info
	{
		public s_guide_info()
		{
		}
		private static s_guide_info mInstance = null;
		
		static public s_guide_info getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new s_guide_info();
				// Set once inside the null check, so every later call returns the same instance
				// with the same table name.
				mInstance.tableName = "s_guide_info";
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
		
		static public s_guide_info.s_guide_info_data GetDataById(int id)
		{
			// `as` turns a null or differently typed base result into null instead of an
			// exception.
			return getInstance()._GetDataById(id) as s_guide_info.s_guide_info_data;
		}
		
		static public List<s_guide_info.s_guide_info_data> GetDataByQuery(string[] col,string[] op,string[] value)
		{
			List<s_static_info_data> dataList = getInstance()._GetDataByQuery(col,op,value);
			List<s_guide_info.s_guide_info_data> returnList = new List<s_guide_info.s_guide_info_data>();
			// Each element is cast to s_guide_info_data. An element of another type throws, and an
			// empty base list gives an empty returnList.
			foreach (s_guide_info.s_guide_info_data data in dataList){
				returnList.Add(data);
			}
			return returnList;
		}
		
		static public void LoadAllData()
		{
			getInstance()._LoadAllData();
		}
		
		public override s_static_info_data gen_item(SqliteDataReader dataReader){
			// Eight string columns in a row, condition_id through arrow_position, share one type,
			// so any reordering among them would compile and would silently put text into the
			// wrong fields. The same holds for arrow_rotation and arrow_offset, and for start_tag
			// and finish_tag. Any NULL cell read with GetInt32 or GetString makes the whole row
			// fail to build.
			return new s_guide_info.s_guide_info_data(dataReader.GetInt32(dataReader.GetOrdinal("id")),dataReader.GetInt32(dataReader.GetOrdinal("condition")),dataReader.GetString(dataReader.GetOrdinal("condition_id")),dataReader.GetString(dataReader.GetOrdinal("dialog")),dataReader.GetString(dataReader.GetOrdinal("dialog_position")),dataReader.GetString(dataReader.GetOrdinal("dialog_sound")),dataReader.GetString(dataReader.GetOrdinal("active_GUI")),dataReader.GetString(dataReader.GetOrdinal("active_buttons")),dataReader.GetString(dataReader.GetOrdinal("light_area")),dataReader.GetString(dataReader.GetOrdinal("arrow_position")),dataReader.GetInt32(dataReader.GetOrdinal("arrow_rotation")),dataReader.GetInt32(dataReader.GetOrdinal("arrow_offset")),dataReader.GetString(dataReader.GetOrdinal("field_arrow")),dataReader.GetString(dataReader.GetOrdinal("effect")),dataReader.GetInt32(dataReader.GetOrdinal("finish_condition")),dataReader.GetString(dataReader.GetOrdinal("finish_condition_tag")),dataReader.GetInt32(dataReader.GetOrdinal("start_tag")),dataReader.GetInt32(dataReader.GetOrdinal("finish_tag")),dataReader.GetString(dataReader.GetOrdinal("is_save")),dataReader.GetString(dataReader.GetOrdinal("skip")));
		}
		
		public class s_guide_info_data: s_static_info_data
		{
			public readonly int	condition;
			public readonly string	condition_id;
			public readonly string	dialog;
			public readonly string	dialog_position;
			public readonly string	dialog_sound;
			public readonly string	active_GUI;
			public readonly string	active_buttons;
			public readonly string	light_area;
			public readonly string	arrow_position;
			public readonly int	arrow_rotation;
			public readonly int	arrow_offset;
			public readonly string	field_arrow;
			public readonly string	effect;
			public readonly int	finish_condition;
			public readonly string	finish_condition_tag;
			public readonly int	start_tag;
			public readonly int	finish_tag;
			public readonly string	is_save;
			public readonly string	skip;
			/// <summary>
			/// This signature fixes the positional order that gen_item follows. Adding or moving a
			/// column means editing both places in the same order.
			/// </summary>
			public s_guide_info_data(int id,int	condition,
				string	condition_id,
				string	dialog,
				string	dialog_position,
				string	dialog_sound,
				string	active_GUI,
				string	active_buttons,
				string	light_area,
				string	arrow_position,
				int	arrow_rotation,
				int	arrow_offset,
				string	field_arrow,
				string	effect,
				int	finish_condition,
				string	finish_condition_tag,
				int	start_tag,
				int	finish_tag,
				string	is_save,
				string	skip){
				// id is the inherited field, since s_guide_info_data does not declare it, and it
				// is set in this constructor body.
				this.id = id;
				this.condition = condition;
				this.condition_id = condition_id;
				this.dialog = dialog;
				this.dialog_position = dialog_position;
				this.dialog_sound = dialog_sound;
				this.active_GUI = active_GUI;
				this.active_buttons = active_buttons;
				this.light_area = light_area;
				this.arrow_position = arrow_position;
				this.arrow_rotation = arrow_rotation;
				this.arrow_offset = arrow_offset;
				this.field_arrow = field_arrow;
				this.effect = effect;
				this.finish_condition = finish_condition;
				this.finish_condition_tag = finish_condition_tag;
				this.start_tag = start_tag;
				this.finish_tag = finish_tag;
				this.is_save = is_save;
				this.skip = skip;
			}
		}
	}
}
