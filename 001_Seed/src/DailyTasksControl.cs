using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Rows of daily tasks, cloned from taskItem downward offsetPos apart.
/// </summary>
public class DailyTasksControl : MonoBehaviour
{
	public GameObject taskItem;
	public int offsetPos = 110;

	private List<TaskDailyItem> taskItemsList = new List<TaskDailyItem>();

	/// <summary>
	/// Rebuilds the rows. Every button of row i carries the tag i, and the row's ItemID is i.
	/// </summary>
	public void CreateTaskItems(int count)
	{
		for (int i = 0; i < taskItemsList.Count; i++)
		{
			Destroy(taskItemsList[i].gameObject);
		}
		taskItemsList.Clear();
		for (int i = 0; i < count; i++)
		{
			GameObject obj = Instantiate(taskItem) as GameObject;
			obj.transform.parent = transform;
			obj.transform.localPosition = taskItem.transform.localPosition - new Vector3(0, offsetPos * i, 0);
			obj.transform.localScale = Vector3.one;
			foreach (NGUIButtonEvent buttonEvent in obj.GetComponentsInChildren<NGUIButtonEvent>(true))
			{
				buttonEvent.Tag = i.ToString();
			}
			TaskDailyItem item = obj.GetComponent<TaskDailyItem>();
			item.ItemID = i;
			taskItemsList.Add(item);
		}
		taskItem.transform.localScale = Vector3.zero;
	}

	public TaskDailyItem GetTaskDailyItem(int index)
	{
		return taskItemsList[index];
	}
}
