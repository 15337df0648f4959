using UnityEngine;

/// <summary>
/// Simple script that can be used to set the 'active' state of the specified object at runtime.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	/// <summary>
	/// Object who's 'active' state will be affected.
	/// </summary>

	public GameObject target;

	/// <summary>
	/// Value to set the state to.
	/// </summary>

	public bool state = true;

	// Use OnClick() if the script needs to be activated by a UIButton.
	void OnClick () { if (target != null) NGUITools.SetActive(target, state); }
}
