using UnityEngine;

/// <summary>
/// A talk with a colour tween; a click on it sends the event it was given.
/// </summary>
public class TalkCustom : MonoBehaviour
{
	public static TalkCustom Instance = null;

	public TweenColor tween;
	public NGUIButtonEvent buttonEvent;

	void Awake()
	{
		Instance = this;
	}

	public void setTween(Color from, Color to, float delay, float duration, bool enable)
	{
		tween.from = from;
		tween.to = to;
		tween.delay = delay;
		tween.duration = duration;
		tween.enabled = enable;
	}

	public void setEvent(string name, string msg)
	{
		buttonEvent.EventName = name;
		buttonEvent.Tag = msg;
	}
}
