/*
 * Builds the main screen's task rows by cloning a hidden template, replacing any rows left from an
 * earlier call. Callers then fetch rows by index to fill them in; rows sit offsetPos units apart
 * going down.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The task list of the main screen: rows cloned from taskItem, one under the other.
/// </summary>
public class MainTasksControl : MonoBehaviour
{
	public GameObject taskItem;
	public int offsetPos = 70;

	private List<MainTaskItem> taskItemsList = new List<MainTaskItem>();

	void Awake()
	{
		// Zero scale hides the template while it stays active; each clone is shown by setting its
		// own scale to one.
		taskItem.transform.localScale = Vector3.zero;
	}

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
			obj.transform.parent = taskItem.transform.parent;
			obj.transform.localPosition = taskItem.transform.localPosition - new Vector3(0, offsetPos * i, 0);
			obj.transform.localScale = Vector3.one;
			taskItemsList.Add(obj.GetComponent<MainTaskItem>());
		}
	}

	public MainTaskItem GetTaskItem(int index)
	{
		// Throws ArgumentOutOfRangeException unless index is below the count passed to the last
		// CreateTaskItems.
		return taskItemsList[index];
	}
}
