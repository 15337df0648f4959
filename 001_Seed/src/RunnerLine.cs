using UnityEngine;

/// <summary>
/// One digit reel of the lucky runner. Once started it spins for startTime seconds, then stops on
/// the digit targetNum and counts itself in LuckyRunner's status.
/// </summary>
public class RunnerLine : MonoBehaviour
{
	public ScrollViewController svCtl;
	public Transform curTra;		//marks the reel of the current draw

	public bool isStart = false;
	public float startTime = 0;
	public string targetNum = "0";

	public void SetCurTra(bool isCur)
	{
		curTra.localScale = isCur ? Vector3.one : Vector3.zero;
	}

	void Update()
	{
		if (!isStart)
		{
			return;
		}
		startTime -= Time.deltaTime;
		if (startTime > 0)
		{
			svCtl.moveItems(new Vector3(0, -svCtl.maxScrowSpeed, 0));
			return;
		}
		isStart = false;
		svCtl.setTargetPositionNumber(int.Parse(targetNum));
		LuckyRunner.Instance.status++;
	}
}
