/*
 * CreateAwardItems destroys the clones from its last call, hides the template by zero scale and
 * makes count new clones under the same parent. GetAwardItem then returns one of them by index, so
 * CreateAwardItems must run first and the index must be below its count.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The reward part of the task views: exp, money, honor, diamonds and the items, cloned from
/// copyAwardItem in a row.
/// </summary>
public class TaskRewardView : MonoBehaviour
{
	public UILabel Explabel;
	public UILabel Moneylabel;
	public GameObject HonorObj;
	public UILabel Honorlabel;
	public GameObject CoinObj;
	public UILabel Coinlabel;
	public GameObject ItemsObj;
	public GameObject copyAwardItem;
	public int awardOffset = 90;

	private List<TaskAwardItem> awardItems = new List<TaskAwardItem>();

	public void CreateAwardItems(int count)
	{
		for (int i = 0; i < awardItems.Count; i++)
		{
			Destroy(awardItems[i].gameObject);
		}
		awardItems.Clear();
		copyAwardItem.transform.localScale = Vector3.zero;
		for (int i = 0; i < count; i++)
		{
			GameObject obj = Instantiate(copyAwardItem) as GameObject;
			obj.transform.parent = copyAwardItem.transform.parent;
			obj.transform.localScale = Vector3.one;
			// Clone i sits awardOffset * i to the right of the template: with 90, the third clone
			// (i 2) is at 180 along x.
			obj.transform.localPosition = copyAwardItem.transform.localPosition + new Vector3(awardOffset * i, 0, 0);
			awardItems.Add(obj.GetComponent<TaskAwardItem>());
		}
	}

	public TaskAwardItem GetAwardItem(int index)
	{
		return awardItems[index];
	}
}
