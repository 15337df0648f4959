/*
 * Shows a strip of day tabs and a scrolling list of target rows. CreateTargetItems destroys the
 * previous rows, clones one row per info from copyItem at 115-unit steps, and sizes the scroll
 * panel to fit. Each row shows its reward slots and one of four button states. SetDayTapByIndex
 * highlights one tab.
 */
using System.Collections.Generic;
using UnityEngine;

public class SevenTarget : MonoBehaviour
{
	public static SevenTarget Instance = null;

	public GameObject copyItem;

	public UIPanelController panelCtr;

	public SevenTargetDayTapItem[] dayTaps = new SevenTargetDayTapItem[0];

	public List<SevenTargetItem> targetItemList = new List<SevenTargetItem>();

	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
		// The template is shrunk to zero so that only its clones are visible.
		copyItem.transform.localScale = Vector3.zero;
	}

	void Update()
	{
	}

	/// <summary>
	/// An index outside the tab range leaves every tab inactive.
	/// </summary>
	public void SetDayTapByIndex(int index)
	{
		for (int i = 0; i < dayTaps.Length; ++i)
		{
			if (i == index)
			{
				dayTaps[i].SetTapItemStatus(true);
			}
			else
			{
				dayTaps[i].SetTapItemStatus(false);
			}
		}
	}

	public void CreateTargetItem(int index, GiftsUIInfo.SevenTargetInfo info)
	{
		GameObject gameObject = (GameObject)Instantiate(copyItem);
		gameObject.transform.parent = panelCtr.trans;
		gameObject.transform.localScale = Vector3.one;
		// Row i sits 115*i units below the panel origin.
		gameObject.transform.localPosition = new Vector3(0, -115 * index, 0);
		SevenTargetItem targetItem = gameObject.GetComponent<SevenTargetItem>();
		targetItem.SetTargetItemInfo(info);

		targetItemList.Add(targetItem);
	}

	public void CreateTargetItems(List<GiftsUIInfo.SevenTargetInfo> infoList)
	{
		// Old rows are destroyed before new ones are made, so the list holds only rows for the
		// current infoList.
		for (int i = 0; i < targetItemList.Count; ++i)
		{
			Destroy(targetItemList[i].gameObject);
		}
		
		targetItemList.Clear();

		for (int i = 0; i < infoList.Count; ++i)
		{
			CreateTargetItem(i, infoList[i]);
		}

		// Three rows fit without scrolling; each extra row extends the panel by one row height, so
		// five rows give a bottom of 230.
		if (infoList.Count > 3)
			panelCtr.bottom = 115 * (infoList.Count - 3);
		else
			panelCtr.bottom = 0;
	}
}

public class SevenTargetDayTapItem : MonoBehaviour
{
	public GameObject activeTap;

	public GameObject disActiveTap;

	public void SetTapItemStatus(bool status)
	{
		activeTap.SetActive(status);
		disActiveTap.SetActive(!status);
	}
}

public class SevenTargetItem : MonoBehaviour
{
	public Transform getTra;

	public UILabel targetLabel;

	public Transform canGetTra;

	public Transform cantGetTra;

	public Transform hasGetTra;

	public Transform oldTra;

	public NGUIButtonEvent getEvent;

	public int id;

	public UILabel targetValueLabel;

	public SevenTargetRewardItem[] rewardItems = new SevenTargetRewardItem[3];

	public void SetTargetItemInfo(GiftsUIInfo.SevenTargetInfo info)
	{
		// The claimed marker is shown only when info.hasGet is true.
		getTra.gameObject.SetActive(info.hasGet);
		targetLabel.text = info.targetStr;

		targetValueLabel.text = info.targetValue;

		for (int i = 0; i < info.rewardInfo.Length; ++i)
		{
			// A null reward hides its slot by scaling it to zero.
			if (info.rewardInfo [i] == null)
			{
				rewardItems [i].transform.localScale = Vector3.zero;
			}
			else
			{
				rewardItems [i].transform.localScale = Vector3.one;
				rewardItems [i].SetItemInfo(info.rewardInfo [i]);
			}
		}

		// Shows exactly one of four markers: 1 can-get, 2 has-got, 3 can't-get, 4 the old marker;
		// any other value leaves the previous scales in place.
		switch (info.btnStatus)
		{
		case 1:
			{
				canGetTra.localScale = Vector3.one;
				cantGetTra.localScale = Vector3.zero;
				hasGetTra.localScale = Vector3.zero;
				oldTra.localScale = Vector3.zero;
			}
			break;
		case 2:
			{
				canGetTra.localScale = Vector3.zero;
				cantGetTra.localScale = Vector3.zero;
				hasGetTra.localScale = Vector3.one;
				oldTra.localScale = Vector3.zero;
			}
			break;
		case 3:
			{
				canGetTra.localScale = Vector3.zero;
				cantGetTra.localScale = Vector3.one;
				hasGetTra.localScale = Vector3.zero;
				oldTra.localScale = Vector3.zero;
			}
			break;
		case 4:
			{
				canGetTra.localScale = Vector3.zero;
				cantGetTra.localScale = Vector3.zero;
				hasGetTra.localScale = Vector3.zero;
				oldTra.localScale = Vector3.one;
			}
			break;
		}

		// The get button's tag carries the target id as text.
		getEvent.Tag = info.id.ToString();

		id = info.id;
	}

	/// <summary>
	/// Puts the row in the claimed state, matching btnStatus 2 with the claimed marker shown.
	/// </summary>
	public void SetTargetGetBtn()
	{
		getTra.gameObject.SetActive(true);
		canGetTra.localScale = Vector3.zero;
		cantGetTra.localScale = Vector3.zero;
		hasGetTra.localScale = Vector3.one;
		oldTra.localScale = Vector3.zero;
	}
}

public class SevenTargetRewardItem : MonoBehaviour
{
	public UILabel itemName;

	public UILabel itemNum;

	public DynamicTexture itemIcon;

	public UISprite itemBg;

	public NGUIButtonEvent itemEvent;

	public void SetItemInfo(GiftsUIInfo.SevenTargetRewardInfo info)
	{
		itemName.text = info.name;

		itemNum.text = info.num.ToString();

		itemIcon.SetTexture(info.icon);
		itemBg.spriteName = info.bg;
		// The reward's id goes into its button tag as text.
		itemEvent.Tag = info.id.ToString();
	}
}
