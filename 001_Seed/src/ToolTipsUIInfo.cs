/*
 * Plain holders, one per tip kind, that callers fill and pass to the matching ToolTips method.
 * Every string starts empty and every list starts as an empty list, so a field left unset shows as
 * a blank label rather than a null.
 */
using System.Collections.Generic;

/// <summary>
/// What the ToolTips view shows for each kind of tip.
/// </summary>
public class ToolTipsUIInfo
{
	public class ItemTipsInfo
	{
		public string name = string.Empty;
		public string titleName = string.Empty;		//the background by quality
		public string type = string.Empty;
		public string lv = string.Empty;
		public string describe1 = string.Empty;
		public string describe2 = string.Empty;
	}

	public class EquipTipsInfo
	{
		public string name = string.Empty;
		public string titleName = string.Empty;
		public string job = string.Empty;
		public string type = string.Empty;
		public string lv = string.Empty;
		/// <summary>
		/// ToolTips.CreateEquip joins each list with newlines, one line per entry.
		/// </summary>
		public List<string> baseAttributeList = new List<string>();
		public List<string> addAttributeList = new List<string>();
		public string describe = string.Empty;
	}

	public class skillTipsInfo
	{
		public string name = string.Empty;
		public string type = string.Empty;
		public string level = string.Empty;
		/// <summary>
		/// The only non-text field; ToolTips.CreateSkill prints it with ToString, so it shows 0
		/// when unset.
		/// </summary>
		public int cooldown;
		public string curLevelDescribe = string.Empty;
		public string nextLevelDescribe = string.Empty;
		public string premise = string.Empty;
	}

	public class TitleTipsInfo
	{
		public string time = string.Empty;
		public string describe = string.Empty;
		public List<string> attributeList = new List<string>();
	}
}
