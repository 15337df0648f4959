using UnityEngine;
using Seed;

/// <summary>
/// A standalone function tile of the main screen (e.g. a timed activity); its button carries the
/// function name. With a countdown set, the time left is shown and counted down.
/// </summary>
public class MainIndependentItem : MonoBehaviour
{
	public string Function = string.Empty;
	public UISprite Icon;
	public UILabel Title;
	public UILabel Description;
	public UILabel TimeLab;
	public NGUIButtonEvent Button;

	private float countDown = 0;

	/// <summary>
	/// Seconds left; 0 shows no time.
	/// </summary>
	public int CountDown
	{
		set
		{
			countDown = value;
			TimeLab.text = CommonTools.FormatTime(value);
		}
	}

	void Update()
	{
		if (countDown > 0)
		{
			countDown -= Time.deltaTime;
			TimeLab.text = CommonTools.FormatTime((int)countDown);
		}
	}
}
