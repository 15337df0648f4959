// Stand-in for the NGUI widget library: UITweener, the base of the tweens that run on the player's clock.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once }

	public Style style = Style.Once;
	public float delay;
	public float duration = 1f;

	bool mStarted;
	float mStartTime;

	/// <summary>
	/// Samples the tween at 'factor', 0 at the start and 1 at the end.
	/// </summary>
	protected abstract void OnUpdate (float factor);

	void Update ()
	{
		float time = Time.realtimeSinceStartup;

		if (!mStarted)
		{
			mStarted = true;
			mStartTime = time + delay;
		}
		if (time < mStartTime) return;

		float factor = duration > 0f ? Mathf.Clamp01((time - mStartTime) / duration) : 1f;
		OnUpdate(factor);
		if (factor >= 1f) enabled = false;
	}

	/// <summary>
	/// Makes the tween start over, after its delay, when it next runs.
	/// </summary>
	public void Reset () { mStarted = false; }

	/// <summary>
	/// Puts a tween of type T on the object (or reuses its own) and starts it from its start.
	/// </summary>
	static protected T Begin<T> (GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.mStarted = false;
		comp.duration = duration;
		comp.enabled = true;
		return comp;
	}
}
