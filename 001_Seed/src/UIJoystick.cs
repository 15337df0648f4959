using UnityEngine;

/// <summary>
/// The on-screen movement stick. position is the thumb's offset from the centre (set by dragging
/// the stick or by InputMgr from the keys); outputPosition, which the movement code reads, is that
/// offset inverted, so its readers negate it back.
/// </summary>
public class UIJoystick : MonoBehaviour
{
	public static UIJoystick Instance;
	public static Vector2 outputPosition = Vector2.zero;

	public Vector2 position = Vector2.zero;

	private bool pressed = false;

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		outputPosition = -position;
	}

	void OnPress(bool isDown)
	{
		pressed = isDown;
		if (!isDown)
		{
			ResetJoystick();
		}
	}

	void OnDrag(Vector2 delta)
	{
		if (pressed)
		{
			position += delta;
		}
	}

	/// <summary>
	/// Centres the stick.
	/// </summary>
	public void ResetJoystick()
	{
		position = Vector2.zero;
		outputPosition = Vector2.zero;
	}

	/// <summary>
	/// Centres the stick and drops the touch that holds it, so the player stops until the next
	/// press.
	/// </summary>
	public void Stop()
	{
		pressed = false;
		ResetJoystick();
	}
}
