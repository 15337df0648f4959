/*
 * Builds and updates a player profile panel. Awake publishes the component as Instance and hides
 * the other-user panel and the fashion templates by zero scale. Clothing rows and weapon rows are
 * cloned from hidden templates and stacked 130 units apart. Each row is paired with a hidden
 * description clone, and both carry the fashion id in their button Tags so that later lookups by
 * id find the pair. The state methods then switch a row's buttons, or swap a row for its
 * description. The title and effect sections clone one category item per tag. UpdateAllTitle and
 * UpdateAllEffect then restack those items by their expanded or collapsed spacing and size the
 * scroll panel to the height past 400.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;

public class Profile : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Awake, so if several instances wake, the last one wins. ProfileEffectTagItem
	/// calls Instance.UpdateAllEffect on click, so a Profile must have woken before effect tags are
	/// clicked.
	/// </summary>
	public static Profile Instance = null;
	
	public Transform Model;
	public UILabel NickName;
	public UILabel Level;
	public UILabel Career;
	public UILabel League;
	public UILabel Pet;
	public UILabel Exp;
	public UILabel VIPLevel;
	public UITapGroup tapGroup;
	public Transform VIP;
	public UILabel titleLab; // 文字称号
	public DynamicTexture titleSpr; // 图片称号
	
	public UILabel BattleScore_PVP_Wintimes;
	public UILabel BattleScore_PVP_Losetimes;
	public UILabel BattleScore_Arrested_Rate;
	public UILabel BattleScore_SinglePVE_Stars;
	public UILabel BattleScore_Tower_Tallest;
	public UILabel BattleScore_TheEndBattle_Tallest;
	public GameObject battleobj;

	public UILabel UserId;
	public UILabel[] SpecialAttribute = new UILabel[6];

	public Transform Trans_Basic;
	public Transform Trans_BattleReport;
	public Transform Trans_Information;
	public Transform Trans_Background;
	public Transform Trans_Group;
	public Transform Trans_CloseButton;
	public UISprite Background;

	public Transform Trans_OtherInformation;
	public Transform Trans_AddFriendButton;
	public Transform Trans_DelFriendButton;

	public Transform Trans_FashionItems;
	public Transform Trans_wFashionItems;
	
	public UILabel FightingCapacity;
	
	public GameObject CopyFashionItem;
	public GameObject CopyFashionTimeItem;
	public GameObject FashionDescriptionCopy;
	
	public GameObject  wCopyFashionItem;
	public GameObject  wCopyFashionTimeItem;
	public GameObject  wFashionDescriptionCopy;
	
	public UIPanelController uiPanelController;
	public UIPanelController wPanelController;
	
	/// <summary>
	/// Rows and descriptions are appended in matching order, and a row's position in its list is
	/// the slot used for its vertical offset.
	/// </summary>
	private List<FashionItem> FashionItemlist = new List<FashionItem>();
	private List<FashionTimeItem> FashionTimeList = new List<FashionTimeItem>();
	private List<FashionItemDesc> FashionDescList = new List<FashionItemDesc>();
	
	private List<FashionItem> wFashionItemlist = new List<FashionItem>();
	private List<FashionTimeItem> wFashionTimeList = new List<FashionTimeItem>();
	private List<FashionItemDesc> wFashionDescList = new List<FashionItemDesc>();
	
	public Transform titleBgLeft;
	public Transform titleBgRight;
	public NGUIButtonEvent tipEvent;
	// 称号
	public GameObject titleTagObj; // 所有称号分类预制体
	public UIPanelController allTitlePanelCol; // 所有称号可视板
	public Transform allTitleTra; // 所有称号预制体挂点
	
	public Transform myTitlePrompt; // 我的称号空称号组提示文字
	public GameObject myTitleObj; // 我的称号组预制体
	public UIPanelController myTitlePanelCol; // 我的称号组可视板
	public Transform myTitleTra; // 我的称号预制体挂点
	
	private List<ProfileTitleTagItem> titleTagList = new List<ProfileTitleTagItem>();
	private List<GameObject> myTitleList = new List<GameObject>();
	
	
	// 特效
	public GameObject effectTagObj;
	public UIPanelController effectPanelCol;
	public Transform effectTra;
	
	private List<ProfileEffectTagItem> effectTagList = new List<ProfileEffectTagItem>();
	// Use this for initialization
	void Awake () {
		Instance = this;
		// Hidden by scale rather than by deactivation, so IsOtherUser can reveal it by setting the
		// scale back to one.
		Trans_OtherInformation.localScale = Vector3.zero;
		// Clones copy this zero scale, which is why AddFashionItem and AddFashionWeaponItem set
		// each clone's scale back to one.
		CopyFashionItem.transform.localScale = Vector3.zero;
		CopyFashionTimeItem.transform.localScale = Vector3.zero;
		FashionDescriptionCopy.transform.localScale = Vector3.zero;
		
		wCopyFashionItem.transform.localScale = Vector3.zero;
		wCopyFashionTimeItem.transform.localScale = Vector3.zero;
		wFashionDescriptionCopy.transform.localScale = Vector3.zero;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	
	
	/// <summary>
	/// Rearranges the panel to show another player: it hides the own-user sections, halves the
	/// background width and trims a third off each title background. Worked example with both title
	/// widths at 300: t = 100, the left piece moves right by 100, the right piece moves left by 50
	/// (integer t/2), and both become 200 wide. Widths are taken from their current values, so each
	/// call shrinks them again.
	/// </summary>
	public void IsOtherUser(bool isfriend = false){
		Trans_Basic.localPosition = new Vector3(0,0,0);
		Trans_BattleReport.localScale = Vector3.zero;
		Trans_Information.localScale = Vector3.zero;
		Trans_Group.localScale = Vector3.zero;
		UISprite chi = Trans_Background.GetComponentInChildren<UISprite>();
		chi.width /= 2;
		UISprite tt = titleBgLeft.GetComponent<UISprite>();
		int t = tt.width / 3;
		Vector3 p = titleBgLeft.localPosition;
		p.x += t;
		titleBgLeft.localPosition = p;
		tt.width -= t;
		tt = titleBgRight.GetComponent<UISprite>();
		t = tt.width / 3;
		p = titleBgRight.localPosition;
		p.x -= t/2;
		titleBgRight.localPosition = p;
		tt.width -= t;
		
		Trans_CloseButton.localPosition = new Vector3(193,Trans_CloseButton.localPosition.y,Trans_CloseButton.localPosition.z);
		Trans_OtherInformation.localScale = new Vector3(1,1,1);
		// Only one of the two friend buttons is hidden; the other keeps whatever scale it already
		// has.
		if(isfriend){
			Trans_AddFriendButton.localScale = Vector3.zero;
		}else{
			Trans_DelFriendButton.localScale = Vector3.zero;
		}
	}
	
	/// <summary>
	/// Appends one clothing row and its hidden description under Trans_FashionItems. The count is
	/// read before adding, so the nth row (counting from 0) sits at the template y minus 130*n. For
	/// example, the third row has count 2 and sits 260 below the template, and its description gets
	/// the same 260 offset.
	/// </summary>
	public void AddFashionItem(int fashionid,int state,string fashionname,string fashionicon,string prop1,string prop2,string prop3,string money,string moneyicon,string description)
	{
		int count = FashionItemlist.Count;
		GameObject fashionitemobj = Instantiate(CopyFashionItem) as GameObject;
		fashionitemobj.transform.parent = Trans_FashionItems;
		fashionitemobj.transform.localScale = new Vector3(1,1,1);
		fashionitemobj.transform.localPosition = new Vector3(CopyFashionItem.transform.localPosition.x,-130 * count + CopyFashionItem.transform.localPosition.y,0);
		
		GameObject fashiondescobj = Instantiate(FashionDescriptionCopy) as GameObject;
		fashiondescobj.transform.parent = Trans_FashionItems;
		fashiondescobj.transform.localScale = Vector3.one;
		fashiondescobj.transform.localPosition = FashionDescriptionCopy.transform.localPosition  + new Vector3(0,-130 * count,0);
		
		FashionItem fashionitem = fashionitemobj.GetComponent<FashionItem>();
		
		fashionitem.type = 1;
		fashionitem.id = fashionid;
		fashionitem.fashionname.text = fashionname;
		fashionitem.prop1.text = prop1;
		fashionitem.prop2.text = prop2;
		fashionitem.prop3.text = prop3;
		fashionitem.money.text = money;
		fashionitem.moneyicon.SetTexture(moneyicon);
		fashionitem.prop1.pivot = UIWidget.Pivot.Left;
		fashionitem.prop2.pivot = UIWidget.Pivot.Left;
		fashionitem.prop3.pivot = UIWidget.Pivot.Left;
		
		fashionitem.icon.SetTexture(fashionicon);
	
		// State 0 shows the try object, 1 the take-on button and 2 the take-off button. Any other
		// value leaves the three as they were cloned from the template.
		if(state == 0)
		{
			fashionitem.tryobj.SetActive(true);
			fashionitem.takeonbutton.gameObject.SetActive(false);
			fashionitem.takeoffbutton.gameObject.SetActive(false);
		}
		else if(state == 1)
		{
			fashionitem.tryobj.SetActive(false);
			fashionitem.takeonbutton.gameObject.SetActive(true);
			fashionitem.takeoffbutton.gameObject.SetActive(false);
		}
		else if(state == 2)
		{
			fashionitem.tryobj.SetActive(false);
			fashionitem.takeonbutton.gameObject.SetActive(false);
			fashionitem.takeoffbutton.gameObject.SetActive(true);
		}
		// The true argument includes inactive children, so buttons just hidden by the state switch
		// also receive the id Tag.
		foreach(NGUIButtonEvent ds in fashionitemobj.GetComponentsInChildren<NGUIButtonEvent>(true))
		{
			ds.Tag = fashionid.ToString();
		}
		
		FashionItemDesc fashiondesc = fashiondescobj.GetComponent<FashionItemDesc>();
		fashiondesc.fashionid = fashionid;
		fashiondesc.description.text = description;
		fashiondesc.type = 1;
		
		foreach(NGUIButtonEvent ng in fashiondescobj.GetComponentsInChildren<NGUIButtonEvent>(true))
		{
			ng.Tag = fashionid.ToString();
		}
		
		// The description starts deactivated; UpdateFashionUIState swaps it in for the row.
		fashiondescobj.gameObject.SetActive(false);
		FashionItemlist.Add(fashionitem);
		FashionDescList.Add(fashiondesc);
		
		// Rows beyond the third extend the scroll panel by one row height each. With 5 rows,
		// bottom has grown by 260 in total.
		if(FashionItemlist.Count > 3)
		{
			uiPanelController.bottom = uiPanelController.bottom + 130;
		}
	}
	
	
	
	/// <summary>
	/// Same as AddFashionItem but for weapon skins, which use type 2 and the weapon lists. The
	/// description clone comes from wFashionDescriptionCopy.
	/// </summary>
	public void AddFashionWeaponItem(int fashionid,int state,string fashionname,string fashionicon,string prop1,string prop2,string prop3,string money,string moneyicon,string description)
	{
		int count = wFashionItemlist.Count;
		GameObject fashionitemobj = Instantiate(wCopyFashionItem) as GameObject;
		fashionitemobj.transform.parent = Trans_wFashionItems;
		fashionitemobj.transform.localScale = new Vector3(1,1,1);
		fashionitemobj.transform.localPosition = new Vector3(wCopyFashionItem.transform.localPosition.x,-130 * count + wCopyFashionItem.transform.localPosition.y,0);
		
		GameObject fashiondescobj = Instantiate(wFashionDescriptionCopy) as GameObject;
		fashiondescobj.transform.parent = Trans_wFashionItems;
		fashiondescobj.transform.localScale = Vector3.one;
		fashiondescobj.transform.localPosition = wFashionDescriptionCopy.transform.localPosition  + new Vector3(0,-130 * count,0);
		
		FashionItem fashionitem = fashionitemobj.GetComponent<FashionItem>();
		
		fashionitem.type = 2;
		fashionitem.id = fashionid;
		fashionitem.fashionname.text = fashionname;
		fashionitem.prop1.text = prop1;
		fashionitem.prop2.text = prop2;
		fashionitem.prop3.text = prop3;
		fashionitem.money.text = money;
		fashionitem.moneyicon.SetTexture(moneyicon);
		fashionitem.prop1.pivot = UIWidget.Pivot.Left;
		fashionitem.prop2.pivot = UIWidget.Pivot.Left;
		fashionitem.prop3.pivot = UIWidget.Pivot.Left;
		
		fashionitem.icon.SetTexture(fashionicon);
	
		if(state == 0)
		{
			fashionitem.tryobj.SetActive(true);
			fashionitem.takeonbutton.gameObject.SetActive(false);
			fashionitem.takeoffbutton.gameObject.SetActive(false);
		}
		else if(state == 1)
		{
			fashionitem.tryobj.SetActive(false);
			fashionitem.takeonbutton.gameObject.SetActive(true);
			fashionitem.takeoffbutton.gameObject.SetActive(false);
		}
		else if(state == 2)
		{
			fashionitem.tryobj.SetActive(false);
			fashionitem.takeonbutton.gameObject.SetActive(false);
			fashionitem.takeoffbutton.gameObject.SetActive(true);
		}
		foreach(NGUIButtonEvent ds in fashionitemobj.GetComponentsInChildren<NGUIButtonEvent>(true))
		{
			ds.Tag = fashionid.ToString();
		}
		
		FashionItemDesc fashiondesc = fashiondescobj.GetComponent<FashionItemDesc>();
		fashiondesc.fashionid = fashionid;
		fashiondesc.description.text = description;
		
		fashiondesc.type = 2;
		foreach(NGUIButtonEvent ng in fashiondescobj.GetComponentsInChildren<NGUIButtonEvent>(true))
		{
			ng.Tag = fashionid.ToString();
		}
		
		fashiondescobj.gameObject.SetActive(false);
		wFashionItemlist.Add(fashionitem);
		wFashionDescList.Add(fashiondesc);
		
		// Same growth rule as the clothing list, applied to the weapon panel.
		if(wFashionItemlist.Count > 3)
		{
			wPanelController.bottom = wPanelController.bottom + 130;
		}
	}
	
	/// <summary>
	/// Reapplies the same three-way button mapping used when the row was added. An id that is not
	/// found, or a state outside 0 to 2, changes nothing.
	/// </summary>
	public void UpdateFashionState(int id,int state)
	{
		FashionItem  item = GetFashionItemById(id);
		if(item != null)
		{			
			if(state == 0)
			{
				item.tryobj.SetActive(true);
				item.takeonbutton.gameObject.SetActive(false);
				item.takeoffbutton.gameObject.SetActive(false);
			}
			else if(state == 1)
			{
				item.tryobj.SetActive(false);
				item.takeonbutton.gameObject.SetActive(true);
				item.takeoffbutton.gameObject.SetActive(false);
			}
			else if(state == 2)
			{
				item.tryobj.SetActive(false);
				item.takeonbutton.gameObject.SetActive(false);
				item.takeoffbutton.gameObject.SetActive(true);
			}
		}
	}
	
	
	/// <summary>
	/// Swaps a clothing row for its description. State 0 shows the row, 1 shows the description
	/// with its button, and 2 shows the description with its button scaled to zero. Nothing happens
	/// unless both the row and the description are found for the id.
	/// </summary>
	public void UpdateFashionUIState(int id,int state)
	{
		FashionItem item = GetFashionItemById(id);
		FashionItemDesc itemDesc = GetFashionItemDescById(id);
		
		if(item != null && itemDesc != null){
			switch(state)
			{
			case 0:
				item.gameObject.SetActive(true);
				itemDesc.gameObject.SetActive(false);
				break;
			case 1:
				item.gameObject.SetActive(false);
				itemDesc.gameObject.SetActive(true);
				itemDesc.button.transform.localScale = Vector3.one;
				break;
			case 2:
				item.gameObject.SetActive(false);
				itemDesc.gameObject.SetActive(true);
				itemDesc.button.transform.localScale = Vector3.zero;
				break;
			}
		}
	}
	
	
	/// <summary>
	/// Weapon-list counterpart of UpdateFashionState, looking the row up in wFashionItemlist.
	/// </summary>
	public void UpdateWeaponFashionState(int id,int state)
	{
		FashionItem  item = GetWeaponFashionItemById(id);
		if(item != null)
		{			
			if(state == 0)
			{
				item.tryobj.SetActive(true);
				item.takeonbutton.gameObject.SetActive(false);
				item.takeoffbutton.gameObject.SetActive(false);
			}
			else if(state == 1)
			{
				item.tryobj.SetActive(false);
				item.takeonbutton.gameObject.SetActive(true);
				item.takeoffbutton.gameObject.SetActive(false);
			}
			else if(state == 2)
			{
				item.tryobj.SetActive(false);
				item.takeonbutton.gameObject.SetActive(false);
				item.takeoffbutton.gameObject.SetActive(true);
			}
		}
	}
	
	
	/// <summary>
	/// Weapon-list counterpart of UpdateFashionUIState, with the same state meanings.
	/// </summary>
	public void UpdateWeaponFashionUIState(int id,int state)
	{
		FashionItem item = GetWeaponFashionItemById(id);
		FashionItemDesc itemDesc = GetWeaponFashionItemDescById(id);
		
		if(item != null && itemDesc != null){
			switch(state)
			{
			case 0:
				item.gameObject.SetActive(true);
				itemDesc.gameObject.SetActive(false);
				break;
			case 1:
				item.gameObject.SetActive(false);
				itemDesc.gameObject.SetActive(true);
				itemDesc.button.transform.localScale = Vector3.one;
				break;
			case 2:
				item.gameObject.SetActive(false);
				itemDesc.gameObject.SetActive(true);
				itemDesc.button.transform.localScale = Vector3.zero;
				break;
			}
		}
	}
	
	
	
	/// <summary>
	/// Checks only the upper bound and returns null when index is at or past Count.
	/// </summary>
	public FashionItem GetFashionItemByIndex(int index)
	{
		if(index < FashionItemlist.Count)
			return FashionItemlist[index];
			
		return null;
	}
	
	/// <summary>
	/// Linear scan that returns the first row whose id matches, so with duplicate ids only the
	/// earliest added row is reachable.
	/// </summary>
	public FashionItem GetFashionItemById(int id)
	{
		for(int i = 0; i < FashionItemlist.Count; i ++)
		{
			FashionItem item = FashionItemlist[i];
			if(item.id == id)
			{
				return FashionItemlist[i];	
			}
		}
		return null;
	}
	
	
	public FashionItem GetWeaponFashionItemByIndex(int index)
	{
		if(index < wFashionItemlist.Count)
			return wFashionItemlist[index];
			
		return null;
	}
	
	public FashionItem GetWeaponFashionItemById(int id)
	{
		for(int i = 0; i < wFashionItemlist.Count; i ++)
		{
			FashionItem item = wFashionItemlist[i];
			if(item.id == id)
			{
				return wFashionItemlist[i];	
			}
		}
		return null;
	}
	
	
	public FashionTimeItem GetFashionTimeItemByIndex(int index)
	{
		if(index < FashionTimeList.Count)
			return FashionTimeList[index];
			
		return null;
	}
	
	public FashionTimeItem GetFashionTimeItemById(int id)
	{
		for(int i = 0; i < FashionTimeList.Count; i ++)
		{
			FashionTimeItem item = FashionTimeList[i];
			if(item.id == id)
			{
				return FashionTimeList[i];	
			}
		}
		return null;
	}
	
	/// <summary>
	/// Matches on the description's fashionid, which AddFashionItem sets to the same id as its row.
	/// </summary>
	public FashionItemDesc GetFashionItemDescById(int id)
	{
		for(int i = 0; i < FashionDescList.Count; i ++)
		{
			FashionItemDesc item = FashionDescList[i];
			if(item.fashionid == id)
			{
				return FashionDescList[i];	
			}
		}
		return null;
	}
	
	
	public FashionTimeItem GetWeaponFashionTimeItemByIndex(int index)
	{
		if(index < wFashionTimeList.Count)
			return wFashionTimeList[index];
			
		return null;
	}
	
	public FashionTimeItem GetWeaponFashionTimeItemById(int id)
	{
		for(int i = 0; i < wFashionTimeList.Count; i ++)
		{
			FashionTimeItem item = wFashionTimeList[i];
			if(item.id == id)
			{
				return wFashionTimeList[i];	
			}
		}
		return null;
	}
	
	public FashionItemDesc GetWeaponFashionItemDescById(int id)
	{
		for(int i = 0; i < wFashionDescList.Count; i ++)
		{
			FashionItemDesc item = wFashionDescList[i];
			if(item.fashionid == id)
			{
				return wFashionDescList[i];	
			}
		}
		return null;
	}
	
	
	#region 称号
	// 设置称号系统
	public void SetTitleTag(List<ProfileTitleUIInfo.Tag> list)
	{
		for(int i = 0; i < list.Count; i ++)
		{
			AddtitleTag(list[i]);
		}
		UpdateAllTitle();
	}
	
	// 添加一个称号项目(单一分类)
	private void AddtitleTag(ProfileTitleUIInfo.Tag info)
	{
		// Clones are placed at zero here; UpdateAllTitle gives each one its real position.
		GameObject obj = GameObject.Instantiate(titleTagObj) as GameObject;
		obj.transform.parent = allTitleTra;
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = Vector3.zero;
		ProfileTitleTagItem tag = obj.GetComponent<ProfileTitleTagItem>();
		tag.SetInfo(info);
		titleTagList.Add(tag);
	}
	
	// 更新所有称号组的状态(开启、关闭)
	public void UpdateAllTitle()
	{
		// Running offset: each tag is placed at -y, then y advances by Spacing when StateFlag is
		// set and by BaseSpacing otherwise. For example, with three collapsed tags of base 45 they
		// sit at 0, -45 and -90, and y ends at 135.
		float y = 0;
		
		for(int i = 0; i < titleTagList.Count; i ++)
		{
			titleTagList[i].transform.localPosition = new Vector3(0,-y,0);
			if(titleTagList[i].StateFlag)
			{
				y += titleTagList[i].Spacing;
			}
			else
			{
				y += titleTagList[i].BaseSpacing;
			}
		}
		
		// Panel bottom equals the stack height beyond 400. A total of 520 gives a bottom of 120,
		// and 400 or less gives 0.
		if(y > 400f)
		{
			allTitlePanelCol.bottom = y - 400;
		}
		else
		{
			allTitlePanelCol.bottom = 0;
		}
	}
	
	// 销毁myTitleList
	private void DestoryMytitleList()
	{
		// Destroys the cloned title objects and resets the panel bottom, so the growth added by
		// AddMyTitle starts again from zero.
		for(int i = 0; i < myTitleList.Count; i ++)
		{
			Destroy(myTitleList[i]);
		}
		myTitleList.Clear();
		myTitlePanelCol.bottom = 0;
	}
	// 设置拥有的称号
	public void SetMyTitle(List<ProfileTitleUIInfo.Item> list,int nowtitleId)
	{
		// Rebuilds the owned-title list from scratch and returns the anchor to zero. The entry for
		// nowtitleId is checked, and the empty prompt shows only when the list has no items.
		DestoryMytitleList();
		myTitleTra.localPosition = Vector3.zero;
		for(int i = 0; i < list.Count; i ++)
		{
			AddMyTitle(list[i]);
		}
		
		SetMyTitleState(nowtitleId);
		if(list.Count == 0)
			myTitlePrompt.localScale = Vector3.one;
		else 
			myTitlePrompt.localScale = Vector3.zero;
			
	}
	
	// 添加拥有的称号
	private void AddMyTitle(ProfileTitleUIInfo.Item info)
	{
		GameObject obj = GameObject.Instantiate(myTitleObj) as GameObject;
		obj.transform.parent = myTitleTra;
		obj.transform.localScale = Vector3.one;
		// The slot comes from info.uiId, not from the order of the list, so uiId 2 sits 180 below
		// the anchor whatever position it has in the list.
		obj.transform.localPosition = new Vector3(0,-90 * info.uiId,0);
		ProfileTitleItem item = obj.GetComponent<ProfileTitleItem>();
		item.SetInfo(info);
		myTitleList.Add(obj);
		// From the fifth title on, the panel bottom grows 90 per title.
		if(myTitleList.Count > 4)
		{
			myTitlePanelCol.bottom += 90;
		}
	}
	
	// 设置玩家称号状态(勾选)
	public void SetMyTitleState(int titleId)
	{
		for(int i = 0; i < myTitleList.Count; i ++)
		{
			// Each item decides for itself whether it matches titleId.
			myTitleList[i].GetComponent<ProfileTitleItem>().SetEnable(titleId);
		}
	}
	
	// 设置显示的称号
	public void SetMianTitle(int type = 0,string resName = "")
	{
		// Both are hidden first, so type 0 or any value other than 1 or 2 leaves no title shown.
		titleLab.transform.localScale = Vector3.zero;
		titleSpr.transform.localScale = Vector3.zero;
		if(type == 1) // 文字称号
		{
			titleLab.transform.localScale = Vector3.one;
			titleLab.text = resName;
		}
		else if(type == 2) // 图片称号
		{
			titleSpr.transform.localScale = Vector3.one;
			titleSpr.SetTexture(resName);
		}
		else // type 0 or 未知（不显示称号）
		{
			
		}
	}
	#endregion 称号
	
	
	#region 特效
	// 设置所有的特效
	public void SetEffectTag(List<ProfileEffectUIInfo.Tag> list)
	{
		// Like SetTitleTag, this appends without clearing, then restacks once.
		for(int i = 0; i < list.Count; i ++)
		{
			AddEffectTag(list[i]);
		}
		UpdateAllEffect();
	}
	
	// 添加一组特效
	private void AddEffectTag(ProfileEffectUIInfo.Tag info)
	{
		GameObject obj = GameObject.Instantiate(effectTagObj) as GameObject;
		obj.transform.parent = effectTra;
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = Vector3.zero;
		ProfileEffectTagItem item = obj.GetComponent<ProfileEffectTagItem>();
		item.SetInfo(info);
		effectTagList.Add(item);
	}
	
	public void UpdateAllEffect()
	{
		// Starting at -30 places the first tag at local y +30. For example, two collapsed effect
		// tags of base 45 sit at 30 and -15, and y ends at 60.
		float y = -30;
		
		for(int i = 0; i < effectTagList.Count; i ++)
		{
			effectTagList[i].transform.localPosition = new Vector3(0,-y,0);
			if(effectTagList[i].StateFlag)
			{
				// For an effect tag, Spacing is 45 plus 90 per effect item, so an expanded tag
				// with 3 items adds 315.
				y += effectTagList[i].Spacing;
			}
			else
			{
				y += effectTagList[i].BaseSpacing;
			}
		}
		
		if(y > 400f)
		{
			effectPanelCol.bottom = y - 400;
		}
		else
		{
			effectPanelCol.bottom = 0;
		}
	}
	#endregion 特效
}
