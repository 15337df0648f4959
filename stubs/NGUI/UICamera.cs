// Stand-in for the NGUI widget library: UICamera, the source of touch events for the UI.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public int eventReceiverMask = -1;
	public bool allowMultiTouch = true;

	/// <summary>
	/// A tap on the object: sends it OnPress(true), OnPress(false) and OnClick, as a touch would.
	/// An inactive object, one whose collider is disabled, or one collapsed to a zero scale (NGUI's way to hide, on it or a
	/// parent), cannot be touched; returns whether it was.
	/// </summary>
	static public bool Click (GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return false;
		for (Transform t = go.transform; t != null; t = t.parent)
			if (t.localScale == Vector3.zero) return false;
		Collider col = go.collider;
		if (col != null && !col.enabled) return false;

		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		return true;
	}
}
