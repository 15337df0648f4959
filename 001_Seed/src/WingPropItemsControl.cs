/*
 * Builds one WingPropItem row per prop from a template and can later respace the rows. CreateItems
 * replaces all rows and then shrinks the template to zero scale. SetItemsPos moves the existing
 * rows to the oneOffset spacing or back to offset.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The props of the shown wing.
/// </summary>
public class WingPropItemsControl : MonoBehaviour
{
	public GameObject copyItem;
	public Vector3 offset = new Vector3(0, -60, 0);
	public Vector3 oneOffset = new Vector3(0, -40, 0);	//when the next level changes no prop

	private List<WingPropItem> itemList = new List<WingPropItem>();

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
			itemList.Add(obj.GetComponent<WingPropItem>());
		}
		copyItem.transform.localScale = Vector3.zero;
	}

	public WingPropItem GetItem(int index)
	{
		// The index must be below the count given to CreateItems, or the list indexer throws.
		return itemList[index];
	}

	public void SetItemsPos(bool oneProp)
	{
		for (int i = 0; i < itemList.Count; i++)
		{
			// With the defaults, row 2 sits 80 units below the template when oneProp is set and
			// 120 when it is not.
			itemList[i].transform.localPosition = copyItem.transform.localPosition + (oneProp ? oneOffset : offset) * i;
		}
	}
}
