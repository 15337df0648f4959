using UnityEngine;

/// <summary>
/// The animation of a TextTip: once started it runs for duration seconds and then calls the
/// tip's finishEventCallBack.
/// </summary>
public class TextTipAnim : MonoBehaviour
{
	public bool bStart = false;
	public float duration = 3;

	private float time = 0;

	void Update()
	{
		if (!bStart)
		{
			return;
		}
		time += Time.deltaTime;
		if (time >= duration)
		{
			bStart = false;
			time = 0;
			TextTip.Instance.finishEventCallBack();
		}
	}
}
