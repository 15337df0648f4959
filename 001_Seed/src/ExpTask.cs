using UnityEngine;

/// <summary>
/// The exp task list with the stamina, the accepts left and the refresh countdown.
/// </summary>
public class ExpTask : MonoBehaviour
{
	public static ExpTask Instance = null;

	public ExpTasksControl ExpTasks;
	public UILabel StanimaLab;
	public UILabel ReceiveLab;
	public UILabel RefreshTimeLab;
	public UILabel FreeRefreshLab;
	public GameObject FreeRefreshBtn;
	public GameObject RefreshBtn;

	void Awake()
	{
		Instance = this;
	}

	public string StanimaNum
	{
		set { StanimaLab.text = value; }
	}

	public string ReceiveNum
	{
		set { ReceiveLab.text = value; }
	}

	public string RefreshTime
	{
		set { RefreshTimeLab.text = value; }
	}

	public string FreeRefreshCount
	{
		set { FreeRefreshLab.text = value; }
	}

	/// <summary>
	/// While a free refresh is left it replaces the paid one.
	/// </summary>
	public void SetFreeRefresh(bool enable)
	{
		FreeRefreshBtn.SetActive(enable);
		RefreshBtn.SetActive(!enable);
	}
}
