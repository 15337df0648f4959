/*
 * Keeps a stacked list of two-line activity rows and animates reward icons into box and key
 * counters. AddMainActivityItem places each new row 25 units below the previous one and grows the
 * panel bottom once there are more than five rows. CreateReward adds to the matching running total
 * at once and queues a clone in giftList. Update starts the next queued clone when none is
 * playing, and the iTween callbacks PlayGift, MoveToTarge, OnMoveComplete and OnScaleComplete
 * follow in that order, sharing index and isPlay. A counter therefore shows the total as it stands
 * when each animation ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActivityMainUI : MonoBehaviour 
{
	public static ActivityMainUI instance;
	public UIPanelController uiPanelController;
	public GameObject CopyItem;
	List<MainActivityItem> MainActivitylist = new List<MainActivityItem>();
	public BossHpBar BossHp;
	public ActivityInfo activityinfo;
	public MainBtnClick btnClick;
	public UILabel bossvalue;
	public GameObject PerpareTrans;
	public UILabel PerpareTitle;
	public UILabel PerpareTime;
	public GameObject QuitObject;
	public Transform bornTra;
	public Transform rewardTra;
	public UILabel boxNum;
	public UILabel keyNum;
	public GameObject copyReward;

	public UISprite cdSprite;
	public UILabel cdNum;

	/// <summary>
	/// Running totals that already include rewards still waiting to be animated.
	/// </summary>
	private int boxNumber = 0;
	private int keyNumber = 0;

	public Transform giftTra;
	public BoxCollider powerUpBc;
	public bool isPlay = false;

	/// <summary>
	/// Position in giftList of the gift being animated or next in line. Nothing here resets it or
	/// removes finished gifts from giftList.
	/// </summary>
	private int index = 0;
	public List<GameObject> giftList = new List<GameObject>();
	// Use this for initialization
	void Awake () 
	{
		instance = this;
		// The template is shrunk to zero scale; clones are given scale 1 explicitly in
		// AddMainActivityItem.
		CopyItem.transform.localScale = Vector2.zero;
	}

	void Start()
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		// giftList.Count minus index is the number of gifts not yet animated. isPlay blocks a new
		// start until OnScaleComplete clears it.
		if(!isPlay && (giftList.Count-index)>0)
		{
			PlayGift();
		}
	}
	public void AddMainActivityItem(long itemid ,string desc1, string desc2)
	{
		int mainListCount = MainActivitylist.Count;
		GameObject smallItem = Instantiate(CopyItem)as GameObject;
		smallItem.transform.parent = uiPanelController.trans;
		smallItem.transform.localScale = new Vector3(1,1,1);
		// Row n sits at y = -25*n, so the third row (count 2) lands at -50.
		smallItem.transform.localPosition = new Vector3(CopyItem.transform.localPosition.x, -25 * mainListCount, 0);
		MainActivityItem itemscript = smallItem.GetComponent<MainActivityItem>();
		itemscript.desc1.text = desc1;
		itemscript.desc2.text = desc2;
		itemscript.itemid = itemid;
		// id is the row's list position, while itemid is the caller's key searched by
		// GetMainActivityItemById.
		itemscript.id = mainListCount;
		MainActivitylist.Add(itemscript);
		// From the sixth row on, the panel bottom grows by 25 per row, matching the row spacing.
		if(MainActivitylist.Count > 5)
		{
			uiPanelController.bottom += 25;
		}
	}
	public MainActivityItem GetMainActivityItemByIndex(int index)
	{
		// A negative index is not rejected and throws.
		if(index < MainActivitylist.Count)
		{
			return MainActivitylist[index];
		}
		return null;
	}
	public MainActivityItem GetMainActivityItemById(long id)
	{
		for(int i=0;i<MainActivitylist.Count;i++)
		{
			MainActivityItem item = MainActivitylist[i];
			// If itemids repeat, the first match wins; null when none matches.
			if(item.itemid == id)
			{
				return MainActivitylist[i];
			}
		}
		return null;
	}
	public void CreateReward(string icon, int num)
	{
		GameObject rewardItem = Instantiate(copyReward) as GameObject;
		rewardItem.transform.parent = bornTra.parent;
		rewardItem.transform.localPosition = bornTra.localPosition;
		rewardItem.transform.localScale = Vector3.one;
		rewardItem.GetComponent<DynamicTexture>().SetTexture(icon);
		// Only these two icon names set a type and a counter. Any other icon is still queued but
		// keeps the component's existing type and adds to no total.
		if(icon.Equals("iteams_yaoshi"))
		{
			rewardItem.GetComponent<WorldBossGiftItem>().type = 1;
			keyNumber += num;
		}
		else if(icon.Equals("iteams_jinxiangzi_06"))
		{
			rewardItem.GetComponent<WorldBossGiftItem>().type = 0;
			boxNumber += num;
		}

		giftList.Add(rewardItem);
	}


	public void PlayGift()
	{
		isPlay = true;
		// The gift is switched on here. ScaleFrom grows it from 1.4 back to its current scale over
		// 0.3 s, then calls MoveToTarge on this object.
		giftList[index].SetActive(true);
		iTween.ScaleFrom(giftList[index], iTween.Hash("scale", new Vector3(1.4f,1.4f,1.4f),
		                                              "islocal", true,
		                                              "time", 0.3f,
		                                              "oncomplete", "MoveToTarge",
		                                              "oncompletetarget", this.gameObject
		                                              ));

	}
	public void MoveToTarge()
	{
		giftList[index].GetComponent<RotateInCircle>().enabled = true;
		// Move and shrink run together over 0.5 s. Only the move has a completion callback, and it
		// passes the gift type.
		iTween.MoveTo(giftList[index], iTween.Hash("position", rewardTra.localPosition,
		                                           "islocal", true,
		                                           "time", 0.5f,
		                                           "easetype", iTween.EaseType.linear,
		                                           "oncomplete", "OnMoveComplete",
		                                           "oncompleteparams", giftList[index].GetComponent<WorldBossGiftItem>().type,
		                                           "oncompletetarget", this.gameObject
		                                           ));
		iTween.ScaleTo(giftList[index],iTween.Hash("scale", new Vector3(0.5f,0.5f,0.5f),
		                                           "islocal", true,
		                                           "time", 0.5f,
		                                           "easetype", iTween.EaseType.linear
			));
	}
	public void OnMoveComplete(int type)
	{
		giftList[index].SetActive(false);
		// Type 0 updates the box counter; any other type updates the key counter.
		if(type == 0)
		{
			boxNum.text = boxNumber.ToString();
			iTween.ScaleFrom(boxNum.gameObject, iTween.Hash("scale", new Vector3(1.5f,1.5f,1.5f),
			                                                "islocal", true,
			                                                "time", 0.5f,
			                                                "easetype", iTween.EaseType.linear,
			                                                "oncomplete", "OnScaleComplete",
			                                                "oncompletetarget", this.gameObject));
		}
		else
		{
			keyNum.text = keyNumber.ToString();
			iTween.ScaleFrom(keyNum.gameObject, iTween.Hash("scale", new Vector3(1.5f,1.5f,1.5f),
			                                                "islocal", true,
			                                                "time", 0.5f,
			                                                "easetype", iTween.EaseType.linear,
			                                                "oncomplete", "OnScaleComplete",
			                                                "oncompletetarget", this.gameObject));
		}
	}
	public void OnScaleComplete()
	{
		// Advancing index and clearing isPlay lets Update start the next queued gift.
		index++;
		isPlay = false;
	}
	public void ResetMainItemList()
	{
		// Rows are blanked but kept, so their positions and ids stay.
		for(int i=0;i<MainActivitylist.Count;i++)
		{
			MainActivitylist[i].desc1.text = string.Empty;
			MainActivitylist[i].desc2.text = string.Empty;
		}
	}

	public void RestGiftNum()
	{
		// Only the totals reset. Gifts already queued still animate and display the new totals.
		boxNumber = 0;
		keyNumber = 0;
	}
}
