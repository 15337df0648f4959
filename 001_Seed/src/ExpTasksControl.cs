using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Rows of exp tasks.
/// </summary>
public class ExpTasksControl : MonoBehaviour
{
	public GameObject copyItem;
	public Vector3 offset = new Vector3(0, -110, 0);

	private List<TaskExpItem> itemList = new List<TaskExpItem>();

	/// <summary>
	/// Rebuilds the rows; row i sits offset * i from the template and its buttons carry the tag i.
	/// </summary>
	public void CreateTaskItems(int count)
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
			itemList.Add(obj.GetComponent<TaskExpItem>());
		}
		copyItem.transform.localScale = Vector3.zero;
	}

	public TaskExpItem GetTaskExpItem(int index)
	{
		return itemList[index];
	}
}
