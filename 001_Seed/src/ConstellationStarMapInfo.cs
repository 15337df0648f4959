/*
 * Shows the star map panel: a scrollable column of tag rows built from a template, and a detail
 * area for the selected tag's level, experience bar and next-level text. SetTagInfo builds the
 * rows once and refreshes them, and UpdateTagInfo refreshes one row by tag id. SelectTag
 * highlights a row and fills the detail area through UpdateAttInfo, which also sets whether the
 * upgrade buttons are enabled. Parts are shown and hidden by scaling them to one or zero, so they
 * stay active.
 */
using System.Collections.Generic;
using UnityEngine;


public class ConstellationStarMapInfo : MonoBehaviour
{
	public GameObject copyTag;
	public UIPanelController tagCol;
	public UILabel nameLab;
	public UILabel curLevelLab;
	public UILabel limitLevelLab;
	public Transform maxLevelTra;
	public Transform unmaxLevelTra;
	public UISprite barSpr;
	public UILabel expLab;
	public UILabel curLvInfoLab;
	public Transform nextLvInfoTra;
	public UILabel nextLvInfoLab;
	public UILabel levelExplainLab;
	public NGUIButtonEvent[] button = new NGUIButtonEvent[2];
	
	/// <summary>
	/// Row components in creation order. Only the first SetTagInfo call fills this list.
	/// </summary>
	private List<ConstellationStarMapTag> taglist = new List<ConstellationStarMapTag>();
	
	public void SetTagInfo(List<ConstellationUIInfo.StarMapTag> list)
	{
		// Rows are created only while none exist. Later calls reuse them, so those calls must pass
		// no more entries than the first call did.
		if(taglist.Count == 0)
		{
			for(int i=0;i<list.Count;i++)
			{
				GameObject itemGo = Instantiate(copyTag) as GameObject;
				itemGo.transform.parent = tagCol.trans;
				itemGo.transform.localScale = Vector3.one;
				// Rows stack downward 105 units apart: row 0 sits at y 0 and row 2 at y -210.
				itemGo.transform.localPosition = new Vector3(0,-105*i,0);
				ConstellationStarMapTag item = itemGo.GetComponent<ConstellationStarMapTag>();
				taglist.Add(item);
			}
			
			float bottom = 0;
			// The scroll limit is the column's total height minus the panel's clip height. For
			// example, 8 rows make 840, and with a 500-high clip the limit is 340; 3 rows make
			// 315, which gives a negative value that is clamped to 0.
			bottom = taglist.Count * 105 - tagCol.GetComponent<UIPanel>().clipRange.w;
			if(bottom<0)
			{
				bottom = 0;
			}
			tagCol.bottom = bottom;
		}
		for(int i=0;i<list.Count;i++)
		{
			taglist[i].SetInfo(list[i]);
		}
	}
	
	public void UpdateTagInfo(ConstellationUIInfo.StarMapTag info)
	{
		for(int i=0;i<taglist.Count;i++)
		{
			// Every row with a matching id is refreshed. If no row matches, all rows stay
			// unchanged.
			if(taglist[i].TagId == info.tagId)
			{
				taglist[i].SetInfo(info);
			}
		}
	}
	
	public void SetEnable(bool flag)
	{
		if(flag == true)
		{
			gameObject.transform.localScale = Vector3.one;
		}
		else
		{
			gameObject.transform.localScale = Vector3.zero;
		}
	}
	
	public void SelectTag(int tagId,ConstellationUIInfo.StarMapAtt info)
	{
		for(int i=0;i<taglist.Count;i++)
		{
			taglist[i].isSelect(tagId);
		}
		UpdateAttInfo(info);
	}
	
	public void UpdateAttInfo(ConstellationUIInfo.StarMapAtt info)
	{	
		nameLab.text = info.name;
		curLevelLab.text = info.curLv;
		// Places the current level 10 units past the name label's width, so it follows the name.
		curLevelLab.transform.localPosition = nameLab.transform.localPosition + new Vector3(nameLab.width+10,0,0);
		limitLevelLab.text = info.limitLv;
		
		if(info.isMax == true)
		{
			maxLevelTra.localScale = Vector3.one;
			unmaxLevelTra.localScale = Vector3.zero;
		}
		else
		{
			maxLevelTra.localScale = Vector3.zero;
			unmaxLevelTra.localScale = Vector3.one;
			
			barSpr.fillAmount = info.barLength;
			expLab.text = info.expValue;
		}
		
		curLvInfoLab.text = info.curLvInfo;
		if(info.haveNextLv == true)
		{
			nextLvInfoTra.localScale = Vector3.one;
			nextLvInfoLab.text = info.objLvInfo;
		}
		else
		{
			nextLvInfoTra.localScale = Vector3.zero;
		}
		
		levelExplainLab.text = info.levelExplain;
		
		// The buttons are enabled only when the level is neither at max nor at its limit.
		if(info.isMax == true)
		{
			ButtonState(false);
		}
		else if(info.isLimit == true)
		{
			ButtonState(false);
		}
		else
		{
			ButtonState(true);
		}
	}
	
	private void ButtonState(bool lockFlag)
	{
		for(int i=0;i<button.Length;i++)
		{
			button[i].ButtonEnable = lockFlag;
		}
	}
}
