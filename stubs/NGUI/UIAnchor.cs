// Stand-in for the NGUI widget library: UIAnchor, which pins an object to a side of the UI camera's view.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public Camera uiCamera;
}
