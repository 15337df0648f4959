using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The column of wing type tags, cloned from copyItem; a tag's button carries its index.
/// </summary>
public class WingTagItems : MonoBehaviour
{
	public GameObject copyItem;
	public int offsetPos = 100;

	private List<WingTagItem> tagItems = new List<WingTagItem>();

	void Awake()
	{
		copyItem.transform.localScale = Vector3.zero;
	}

	public void CreateItems(int count)
	{
		for (int i = 0; i < tagItems.Count; i++)
		{
			Destroy(tagItems[i].gameObject);
		}
		tagItems.Clear();
		for (int i = 0; i < count; i++)
		{
			GameObject obj = Instantiate(copyItem) as GameObject;
			obj.transform.parent = copyItem.transform.parent;
			obj.transform.localPosition = copyItem.transform.localPosition - new Vector3(0, offsetPos * i, 0);
			obj.transform.localScale = Vector3.one;
			obj.GetComponentInChildren<NGUIButtonEvent>().Tag = i.ToString();
			tagItems.Add(obj.GetComponent<WingTagItem>());
		}
	}

	/// <summary>
	/// null for an index past the tags.
	/// </summary>
	public WingTagItem GetTagItem(int index)
	{
		return index >= 0 && index < tagItems.Count ? tagItems[index] : null;
	}
}
