/*
 * Plain data classes that carry constellation and star map values to the view components, with no
 * logic of their own. StarMapTag feeds ConstellationStarMapTag rows, and StarMapAtt feeds the
 * detail area in ConstellationStarMapInfo.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConstellationUIInfo
{
	public class ConstellationInfo
	{
		public int tagId;
		public string starMapName;
		public string starMapIconName;
		public string tagIconName;
		public List<StarItemInfo> starList = new List<StarItemInfo>();
		public int oaNumb;
		/// <summary>
		/// Starts with three null slots, so each entry must be created before use.
		/// </summary>
		public GiftInfo[] gift = new GiftInfo[3];
		public bool strButtonFlag;
	}
	
	public class StarItemInfo
	{
		public enum State
		{
			/// <summary>
			/// Values start at 0 in declaration order: active is 0, canActive 1 and cantActive 2.
			/// </summary>
			active = 0,
			canActive,
			cantActive,	
		}
		
		public State state;
		public int uiId;
		public Vector3 pos = Vector3.zero;
	}

	public class GiftInfo
	{
		public enum State
		{
			geted = 0,
			canGet,
			cantGet
		}
		
		public State state;
		public int numb;
	}
	
	public class NeedItemInfo
	{
		public string icon;
		public string numb;
		public int itemId;
		public int itemType;
		public string bgName;
	}
	
	public class TagInfo
	{
		public bool isLock;
		public string iconName;
		public int id;
	}

	
	public class StarAtt
	{
		public string name;
		public int curValue;
		public int valueMax;
		public int valueMin;
		public bool isActive;
		public bool islock;
	}
	
	public class StarMapAtt
	{
		public string name;
		public string curLv;
		public string limitLv;
		public float barLength;
		public string expValue;
		public string curLvInfo;
		public bool haveNextLv;
		public string objLvInfo;
		public string levelExplain;
		
		/// <summary>
		/// In ConstellationStarMapInfo.UpdateAttInfo, isMax and isLimit each disable the upgrade
		/// buttons.
		/// </summary>
		public bool isMax;
		public bool isLimit;
	}
	
	
	public class StarMapTag
	{
		public string icon;
		public string level;
		public string name;
		public int tagId;
	}
}
