/*
 * Fills a recharge-reward panel whose first three gifts are fixed objects and whose later gifts
 * are clones added to the scroll controller. AddGiftItem uses index to count its calls and pick
 * the slot. Reward lookups go through the controller's itemList.
 */
using UnityEngine;

public class ActivityRewardInstruction : MonoBehaviour {

	public static ActivityRewardInstruction Instance = null;
	public RechargeActivityGift firstGift;
	public RechargeActivityGift secondGift;
	public RechargeActivityGift thirdGift; 
	public RechargeActivityGift copyGift;
	public ScrollViewController controller;
	private int index;
	void Awake()
	{
		Instance = this;
	}

	public void AddGiftItem(string title)
	{
		// The first three calls fill the fixed slots in order. From the fourth call on, each call
		// clones copyGift instead.
		if(index < 3)
		{
			switch(index)
			{
			case 0:
				firstGift.titleLab.text = title;
				break;
			case 1:
				secondGift.titleLab.text = title;
				break;
			case 2:
				thirdGift.titleLab.text = title;
				break;
			default:
				break;
			}
			index++;
		}
		else
		{
			GameObject item = Instantiate(copyGift.gameObject) as GameObject;
			item.transform.parent = controller.transform;
			item.transform.localScale = Vector3.one;
			item.SetActive(true);
			
			RechargeActivityGift itemScript = item.GetComponent<RechargeActivityGift>();
			itemScript.titleLab.text = title;
			controller.addItem(itemScript.transform);
		}
	}

	public void addRewardItemOfFirstGift(int index, string bg ,string icon, string name, int num, string tag)
	{
		// index selects an entry from the controller's itemList; an index outside that list is
		// silently ignored.
		if(index >= 0 && index < controller.itemList.Count)
		{
			RechargeActivityGift item = controller.itemList[index].GetComponent<RechargeActivityGift>();
			item.addItem(bg, icon, name, num, tag);
		}
	}

	public Vector3 getItemTipsPosition(int giftIndex, int itemIndex)
	{
		if(giftIndex >= 0 && giftIndex < controller.itemList.Count)
		{
			RechargeActivityGift item = controller.itemList[giftIndex].GetComponent<RechargeActivityGift>();
			// Only giftIndex is range-checked, not itemIndex. Returns a world position, or
			// Vector3.zero for a bad giftIndex.
			return item.item[itemIndex].transform.position;
		}
		else
		{
			return Vector3.zero;
		}
	}
}
