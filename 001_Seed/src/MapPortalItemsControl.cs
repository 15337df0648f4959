using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The maps the portal leads to.
/// </summary>
public class MapPortalItemsControl : MonoBehaviour
{
	public GameObject copyItem;
	public Vector3 offset = new Vector3(0, -100, 0);

	private List<MapPortalItem> itemList = new List<MapPortalItem>();

	/// <summary>
	/// Rebuilds the rows; row i sits offset * i from the template and its buttons carry the tag i.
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
			foreach (NGUIButtonEvent buttonEvent in obj.GetComponentsInChildren<NGUIButtonEvent>(true))
			{
				buttonEvent.Tag = i.ToString();
			}
			itemList.Add(obj.GetComponent<MapPortalItem>());
		}
		copyItem.transform.localScale = Vector3.zero;
	}

	public MapPortalItem GetItem(int index)
	{
		return itemList[index];
	}
}
