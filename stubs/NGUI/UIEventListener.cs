// Stand-in for the NGUI widget library: UIEventListener, which hands an object's touch events to delegates.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate (GameObject go);
	public delegate void BoolDelegate (GameObject go, bool state);

	public VoidDelegate onClick;
	public BoolDelegate onPress;

	void OnClick () { if (onClick != null) onClick(gameObject); }

	void OnPress (bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }

	/// <summary>
	/// The object's listener, added when it has none.
	/// </summary>
	static public UIEventListener Get (GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}
