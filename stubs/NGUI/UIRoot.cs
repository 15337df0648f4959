// Stand-in for the NGUI widget library: UIRoot, the top of a UI whose virtual screen is activeHeight pixels high.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int activeHeight = 640;
}
