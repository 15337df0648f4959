// Stand-in for the NGUI widget library: NGUITools, helpers on game objects.
using UnityEngine;

static public class NGUITools
{
	static public void SetActive (GameObject go, bool state) { go.SetActive(state); }

	static public bool GetActive (GameObject go) { return go != null && go.activeInHierarchy; }
}
