using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One row per league with its rewards.
/// </summary>
public class SinglePvpRewardItems : MonoBehaviour
{
	public GameObject copyItem;
	public Vector3 offset = new Vector3(0, -60, 0);

	private List<SinglePvpRewardItem> itemList = new List<SinglePvpRewardItem>();

	/// <summary>
	/// Rebuilds the rows; row i sits offset * i from the template.
	/// </summary>
	public void CreateItems(int count)
	{
		for (int i = 0; i < itemList.Count; i++)
		{
			Destroy(itemList[i].gameObject);
		}
		itemList.Clear();
		for (int i = 0; i < count; i++)
		{
			GameObject obj = Instantiate(copyItem) as GameObject;
			obj.transform.parent = copyItem.transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = copyItem.transform.localPosition + offset * i;
			itemList.Add(obj.GetComponent<SinglePvpRewardItem>());
		}
		copyItem.transform.localScale = Vector3.zero;
	}

	public SinglePvpRewardItem GetSinglePvpRewardItem(int index)
	{
		return itemList[index];
	}
}
