/*
 * Creates one row per target from a hidden template, stacks the rows downward in the panel, sets
 * the panel's scroll length to fit them, fills them and then calls initEnd. Later changes reuse
 * the same rows through UpdateUIList.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The target gifts, one row per target in uiId order; initEnd is called once the rows are built.
/// </summary>
public class TargetGift : MonoBehaviour
{
	public delegate void InitEnd();

	public static TargetGift Instance = null;

	public InitEnd initEnd;
	public GameObject copyItem;
	public UIPanelController uiPanelController;
	public int rowHeight = 120;
	public List<GameObject> itemList = new List<GameObject>();

	void Awake()
	{
		Instance = this;
		copyItem.transform.localScale = Vector3.zero;
	}

	public void Init(Dictionary<int, GiftsUIInfo.TargetGiftInfo> infos)
	{
		for (int i = 0; i < infos.Count; i++)
		{
			GameObject obj = Instantiate(copyItem) as GameObject;
			obj.transform.parent = uiPanelController.trans;
			obj.transform.localScale = Vector3.one;
			// With rowHeight 120 the fourth row (i = 3) sits at y = -360.
			obj.transform.localPosition = new Vector3(0, -rowHeight * i, 0);
			itemList.Add(obj);
		}
		// The scroll length is the height of all rows, for example 120 × 5 = 600 for five targets.
		uiPanelController.SetBottomByObjsTotalLength(rowHeight * infos.Count);
		UpdateUIList(infos);
		// initEnd runs only after the rows are filled, and only when a listener has been set.
		if (initEnd != null)
		{
			initEnd();
		}
	}

	public void UpdateUIList(Dictionary<int, GiftsUIInfo.TargetGiftInfo> infos)
	{
		foreach (GiftsUIInfo.TargetGiftInfo info in infos.Values)
		{
			// Rows are picked by each info's uiId, not by its dictionary key, so every uiId must
			// lie between 0 and the row count minus 1.
			itemList[info.uiId].GetComponent<TargetGiftItem>().SetInfo(info);
		}
	}
}
