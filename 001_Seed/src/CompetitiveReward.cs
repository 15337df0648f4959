/*
 * Builds a vertical list of reward rows by cloning a hidden template. Each added row sits offsetY
 * below the previous one and gets its position as id. From the fourth row on, the panel
 * controller's bottom grows so the list can scroll further. GetItemByIndex returns rows by that
 * position.
 */
using UnityEngine;
using System.Collections.Generic;


public class CompetitiveReward : MonoBehaviour {

	public GameObject CopyItem;
    public static CompetitiveReward Instance = null;

	private List<CompetitiveRewardItem> CompetitiveRewardlist = new List<CompetitiveRewardItem>();

	public float offsetY = 66;

	public UIPanelController panelcontroller;

	public UILabel desc;

	void Awake()
	{
		Instance = this;
		// The template stays in place, hidden by zero scale, as the parent and position reference;
		// the clones are restored to scale one.
		CopyItem.transform.localScale = Vector3.zero;
	}
	
	void Start () {	
	
	}
	
	void Update () {
	
	}

	public void AddCompetitiveRewardItem()
	{

		int index = CompetitiveRewardlist.Count;
		GameObject obj = Instantiate(CopyItem) as GameObject;
		obj.transform.parent = CopyItem.transform.parent;
		obj.transform.localScale = new Vector3(1,1,1);
		// With the template at y = 0 and the default offsetY of 66, the row at index 2 lands at y
		// = -132.
		float PosY = CopyItem.transform.localPosition.y -index * offsetY;
		obj.transform.localPosition = new Vector3(CopyItem.transform.localPosition.x, PosY, 0);
		CompetitiveRewardItem task = obj.GetComponent<CompetitiveRewardItem>();
		task.id = index;

		CompetitiveRewardlist.Add (task);
		if(CompetitiveRewardlist.Count > 3)
		{
			panelcontroller.bottom += offsetY;
		}
	}

	public CompetitiveRewardItem GetItemByIndex(int index)
	{
		// Returns null for indexes at or past the row count.
		if(index < CompetitiveRewardlist.Count)
			return CompetitiveRewardlist[index];
		return null;
	}
}
