using UnityEngine;

/// <summary>
/// The daily task list.
/// </summary>
public class DailyTask : MonoBehaviour
{
	public static DailyTask Instance = null;

	public DailyTasksControl DailyTasks;

	void Awake()
	{
		Instance = this;
	}
}
