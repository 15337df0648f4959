/*
 * Builds a vertical list of activity entries in two heights and scales the list to the screen
 * width. addActivity clones the small or large template and gives the controller the previous
 * entry's height as its offset. It then fills the entry's labels and button tag. setBottom reads
 * lastOffset, so it only reflects entries added before it is called. Update shows an arrow while
 * the last entry sits below a fixed y.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActivityList : MonoBehaviour {

	public static ActivityList Instance = null;

	const float width = 1920f;
	const int minHeight = 180;
	const int maxHeight = 360;
	public ActivityItem minActivityItem;
	public ActivityItem maxActivityItem;
	public ScrollViewController controller;
	public Transform parent;
	int lastOffset;
	List<ActivityItem> activityList = new List<ActivityItem>();

	public GameObject arrowEffect;
	// Use this for initialization
	void Start () {
		// Scale is relative to a 1920-wide layout times the camera size. A 960-wide screen with
		// camera size 1 gives 0.5, halved again to 0.25 on a retina pad.
		float scaleRate = (float)Screen.width / width;
		float sizeRate = scaleRate * Seed.App.game.guiMgr.CameraSize;
		if (Seed.CommonTools.IsRetinaPad())
		{
			sizeRate /= 2;
		}
		parent.localScale = new Vector3(sizeRate, sizeRate, sizeRate);
	}
	
	// Update is called once per frame
	void Update () {
		if (controller.itemList.Count > 0)
		{
			// The arrow is shown only while the last item's local y is below -330.
			arrowEffect.SetActive(controller.itemList[controller.itemList.Count - 1].transform.localPosition.y < -330 ? true : false);
		}
		else
		{
			arrowEffect.SetActive(false);
		}
	}

	void Awake()
	{
		Instance = this;
	}

	
	public void addActivity(string itemName, string function, string name, string time, string date, string icon, bool newTag, float doubleTag, bool activityOpen, string descripe, bool min, int remainTime) 
	{
		GameObject copyActivityItem = min ? minActivityItem.gameObject : maxActivityItem.gameObject;
		int height = min ? minHeight : maxHeight;
		GameObject item = Instantiate(copyActivityItem) as GameObject;
		item.transform.parent = controller.transform;
		item.transform.localScale = Vector3.one;
		item.transform.localPosition = Vector3.zero;
		item.transform.name = itemName;
		item.SetActive(true);
		// The controller receives the previous entry's height, not this one's, before addItem; the
		// first entry gets 0. Small, then large, then small gives offsets 0, 180, 360.
		controller.itemOffset = lastOffset;
		lastOffset = height;
		controller.addItem(item.transform);
		
		ActivityItem itemScript = item.GetComponent<ActivityItem>();
		itemScript.setActivityName(name);
		itemScript.setIcon(icon);
		itemScript.setNewTagActive(newTag);
		itemScript.setDoubleTagActive(doubleTag);
		itemScript.setActivityTime(time);
		itemScript.setActivityDate(date);
		itemScript.GetComponent<NGUIButtonEvent>().Tag = function;
		itemScript.setActivityOpen(activityOpen);
		itemScript.setActivityDescripe(descripe);
		itemScript.setActivityRemainTime(remainTime);

		activityList.Add(itemScript);
	}

	public void setBottom()
	{
		// lastOffset holds the height of the most recently added entry. Only when that entry was
		// large is the controller's min raised by minHeight (180).
		if (lastOffset == maxHeight)
		{
			controller.min += minHeight;
		}
	}

	public int GetBattleItemCount()
	{
		return activityList.Count;
	}

	public ActivityItem GetBattleItem(int index)
	{
		// No bounds check; an out-of-range index throws.
		return activityList[index];
	}
}
