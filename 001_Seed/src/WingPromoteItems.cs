using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The stars of a wing type.
/// </summary>
public class WingPromoteItems : MonoBehaviour
{
	public GameObject copyItem;
	public Vector3 offset = new Vector3(100, 0, 0);

	private List<WingPromoteItem> itemList = new List<WingPromoteItem>();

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
			itemList.Add(obj.GetComponent<WingPromoteItem>());
		}
		copyItem.transform.localScale = Vector3.zero;
	}

	public WingPromoteItem GetPromoteItem(int index)
	{
		return itemList[index];
	}
}
