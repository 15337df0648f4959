/*
 * Rebuilds all rows on every CreateTaskItems call, numbering them from 0, and passes drags on to
 * the panel controller. Each row reports a release back through OnPress, which sends the
 * configured event with the row's number as the message.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A list of task rows cloned from taskItem; a tap on a row sends ClickTaskItemEvent with the
/// row's ItemID.
/// </summary>
public class TasksControl : MonoBehaviour
{
	public GameObject taskItem;
	public int offsetPos = 80;
	public string ClickTaskItemEvent = string.Empty;
	public UIPanelController uiPanelController;

	private List<TaskItem> taskItemsList = new List<TaskItem>();

	public void CreateTaskItems(int count)
	{
		// The old rows are destroyed first, so another call with a new count replaces the whole
		// list.
		for (int i = 0; i < taskItemsList.Count; i++)
		{
			Destroy(taskItemsList[i].gameObject);
		}
		taskItemsList.Clear();
		for (int i = 0; i < count; i++)
		{
			GameObject obj = Instantiate(taskItem) as GameObject;
			obj.transform.parent = taskItem.transform.parent;
			// With offsetPos 80, row 2 lies 160 below the template.
			obj.transform.localPosition = taskItem.transform.localPosition - new Vector3(0, offsetPos * i, 0);
			obj.transform.localScale = Vector3.one;
			TaskItem item = obj.GetComponent<TaskItem>();
			item.ItemID = i;
			item.taskControl = this;
			taskItemsList.Add(item);
		}
		// The template is hidden only after cloning; a count of 0 leaves no rows and a panel
		// length of 0.
		taskItem.transform.localScale = Vector3.zero;
		uiPanelController.SetBottomByObjsTotalLength(offsetPos * count);
	}

	public TaskItem GetTaskItem(int index)
	{
		// An index out of range throws.
		return taskItemsList[index];
	}

	public void OnDrag(Vector2 delta)
	{
		uiPanelController.OnDrag(delta);
	}

	public void OnPress(bool pressed, int itemID)
	{
		// The event is sent on release, not on press.
		if (!pressed)
		{
			Seed.App.game.guiMgr.sendEvnet(ClickTaskItemEvent, itemID.ToString());
		}
	}
}
