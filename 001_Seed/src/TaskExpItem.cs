using UnityEngine;

/// <summary>
/// An exp task row: the task, its stars and rewards, and the buttons of its state.
/// </summary>
public class TaskExpItem : MonoBehaviour
{
	public UILabel TaskDescLab;
	public UILabel ExpLab;
	public UILabel CoinLab;
	public UILabel StaminaLab;
	public GameObject[] Stars;
	public NGUIButtonEvent AcceptBtn;
	public GameObject GoObj;		//go and cancel
	public GameObject AwardBtn;

	public string TaskDesc
	{
		set { TaskDescLab.text = value; }
	}

	public string Exp
	{
		set { ExpLab.text = value; }
	}

	public string Coin
	{
		set { CoinLab.text = value; }
	}

	public string Stamina
	{
		set { StaminaLab.text = value; }
	}

	public void SetStar(int star)
	{
		for (int i = 0; i < Stars.Length; i++)
		{
			Stars[i].SetActive(i < star);
		}
	}

	public void EnableBtn(bool enable)
	{
		AcceptBtn.ButtonEnable = enable;
	}

	/// <summary>
	/// 1 can be accepted, 2 is accepted, 3 can be submitted.
	/// </summary>
	public void SetTaskState(int state)
	{
		AcceptBtn.gameObject.SetActive(state == 1);
		GoObj.SetActive(state == 2);
		AwardBtn.SetActive(state == 3);
	}
}
