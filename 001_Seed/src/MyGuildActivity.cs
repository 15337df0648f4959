/*
 * Fills the guild activity screen. SetActiveTag clones one selectable tag per activity into a
 * scrolling column. SetExplainInfo shows the chosen activity's title, text, button caption and
 * rewards, then highlights the tag at the given index. That highlight relies on tagList keeping
 * tags in creation order.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyGuildActivity : MonoBehaviour {

	public GameObject 	copyTag;	
	public UIPanelController tagCol;

	public UILabel 	titleLab;
	public UILabel 	instructionsLab;
	public GameObject	copyItem;
	public UILabel	enterButtonLab;

	public Transform punchUpApplyTra;
	public UILabel 	punchUpApplyFeeLab;

	public static MyGuildActivity Instance = null;


	private List<MyGuildActivityTag> tagList = new List<MyGuildActivityTag>();


	/// <summary>
	/// Pool of reward clones reused across SetExplainInfo calls; surplus entries are hidden by zero
	/// scale rather than destroyed.
	/// </summary>
	private List<GameObject> 		itemObjList = new List<GameObject>();

	void Awake () 
	{
		Instance = this;
	}


	public void SetActiveTag(List<MyGuildUIInfo.ActivityTag> list)
	{
		for( int i = 0; i < list.Count; i++ )
		{
			GameObject tag = Instantiate(copyTag) as GameObject;
			tag.transform.parent = tagCol.trans;
			tag.transform.localScale = Vector3.one;
			tag.transform.localPosition = new Vector3( 0, -100 * i, 0 );

			MyGuildActivityTag myTag = tag.GetComponent<MyGuildActivityTag>();
			myTag.SetInfo( list[i] );

			tagList.Add( myTag );
		}

		// The scroll limit is total tag height minus the visible height (clipRange.w). For
		// example, 8 tags give 800 and a 500 clip leaves 300, while 3 tags give -200, which is
		// clamped to 0.
		tagCol.bottom = list.Count * 100 - tagCol.GetComponent<UIPanel>().clipRange.w;
		if (tagCol.bottom < 0) {
			tagCol.bottom = 0;
		}
	}


	public void SetExplainInfo(int index,string title,string buttonName, string instructions,  List<MyGuildUIInfo.RewardInfo> list)
	{

		titleLab.text = title;
		instructionsLab.text = instructions;
		enterButtonLab.text = buttonName;
		int cnt = 0;
		for(cnt = 0; cnt < list.Count; cnt++)
		{
			if(itemObjList.Count <= cnt)
			{
				GameObject obj = Instantiate(copyItem) as GameObject;
				obj.transform.parent = copyItem.transform.parent;
				obj.transform.localScale = Vector3.one;
				obj.transform.localPosition = new Vector3(cnt*100, 0 , 0);
				itemObjList.Add(obj);
			}
			else
			{
				itemObjList[cnt].transform.localScale = Vector3.one;
			}

			MyGuildRewardItem item = itemObjList[cnt].GetComponent<MyGuildRewardItem> ();
			item.SetInfo (list [cnt]);
		}

		// cnt carries on from the reward count, so leftover pooled items are hidden: with 3 pooled
		// and 2 rewards, the third is scaled to zero.
		for(; cnt < itemObjList.Count; cnt ++)
		{
			itemObjList[cnt].transform.localScale = Vector3.zero;
		}
		for(int i = 0; i < tagList.Count; i++)
		{
			tagList[i].IsSelect(i==index);
		}
	}

}
