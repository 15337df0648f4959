using UnityEngine;

/// <summary>
/// The task book: the accepted main and branch tasks, the branch tasks to take, and the selected
/// task with its progress, reward and buttons.
/// </summary>
public class Task : TaskRewardView
{
	public static Task Instance = null;

	public TasksControl AcceptMainTasks;
	public TasksControl AcceptBranchTasks;
	public TasksControl BranchTasks;
	public GameObject NoDailyTaskObj;
	public UILabel Desclabel;
	public UILabel Process1label;
	public UILabel Process2label;
	public GameObject CancelBtnObj;
	public UILabel OkBtnlabel;
	public UISprite OkBtnBg;

	void Awake()
	{
		Instance = this;
	}
}
