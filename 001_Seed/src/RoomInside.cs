using UnityEngine;
using Seed;

/// <summary>
/// Inside a room: its id, the ready/start button title, the kick countdown, the time waited for
/// a PVP match (counting while WaitTime is 0 or more) and the match result.
/// </summary>
public class RoomInside : MonoBehaviour
{
	public static RoomInside Instance = null;

	public UILabel RoomID;
	public UILabel ReadyTitle;
	public Transform InformationPVP;
	public UILabel CountDownLab;
	public UILabel WaitTimeLab;
	public UILabel MatchSuccessLab;
	public float WaitTime = -1;

	private float countDown = 0;

	void Awake()
	{
		Instance = this;
	}

	public float CountDown
	{
		set { countDown = value; }
	}

	public string MatchSuccess
	{
		set { MatchSuccessLab.text = value; }
	}

	void Update()
	{
		countDown -= Time.deltaTime;
		CountDownLab.gameObject.SetActive(countDown > 0);
		CountDownLab.text = ((int)countDown).ToString();
		if (WaitTime >= 0)
		{
			WaitTime += Time.deltaTime;
			WaitTimeLab.text = CommonTools.FormatTime((int)WaitTime);
		}
	}
}
