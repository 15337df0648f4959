/*
 * Fills a level-ranking panel. Header labels are set directly. Each ranked entry is a clone of
 * copyItem, handed to the scroll controller, and the player's own row reuses the fixed selfItem.
 * Awake publishes the instance, so row items can pass drags to its controller.
 */
using UnityEngine;

public class ActivityLevelRank : MonoBehaviour {

	public static ActivityLevelRank Instance = null;

	public ActivityLevelRankItem copyItem;
	public ActivityLevelRankItem selfItem;

	public UILabel activityTitle;
	public UILabel activityInstruction;
	public UILabel remainTime;
	public UILabel activityTime;
	public ScrollViewController controller;

	public UILabel rankType;

	void Awake()
	{
		Instance = this;
	}

	public void setActivityTitle(string title, string typeStr)
	{
		activityTitle.text = title;
		rankType.text = typeStr;
	}

	public void setActivityInstruction(string instruction)
	{
		activityInstruction.text = instruction;
	}

	public void setRemainTime(string time)
	{
		remainTime.text = time;

	}
	public void setActivityTime(string time)
	{
		activityTime.text = time;
	}

	public void addRnakItem(int rank, string name, int level)
	{
		// The clone is switched on explicitly because Instantiate copies the template's active
		// state. It is parented under the controller before being registered with it.
		GameObject item = Instantiate(copyItem.gameObject) as GameObject;
		item.transform.parent = controller.transform;
		item.transform.localScale = Vector3.one;
		item.SetActive(true);

		ActivityLevelRankItem itemScript = item.GetComponent<ActivityLevelRankItem>();

		itemScript.setRank(rank);
		itemScript.setName(name);
		itemScript.setLevel(level);
		
		controller.addItem(itemScript.transform);
	}

	public void setSelfRankItem(int rank, string name, int level, string ranking = "")
	{
		// The ranking string is only displayed when rank is above 50 (see
		// ActivityLevelRankItem.setRank); otherwise the number itself is shown.
		selfItem.setRank(rank, ranking);
		selfItem.setName(name);
		selfItem.setLevel(level);
	}
	
}
