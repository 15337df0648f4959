/*
 * Management tab: shows the active look and its info frame when id matches tagId, otherwise the
 * inactive look with the frame hidden.
 */
using UnityEngine;

public class MyGuildManageTag : MonoBehaviour {
	
	public Transform activeTra;
	public Transform disActiveTra;
	public int tagId;
	public Transform infoFrame;
	
	public void IsActive(int id)
	{
		if (id == tagId) {
			activeTra.localScale = Vector3.one;
			disActiveTra.localScale = Vector3.zero;
			infoFrame.localScale = Vector3.one;
		} else {
			activeTra.localScale = Vector3.zero;
			disActiveTra.localScale = Vector3.one;
			infoFrame.localScale = Vector3.zero;
		}
	}
}
