/*
 * Singleton that forwards drag deltas to the assigned ModelControl delegate and ignores drags when
 * none is assigned.
 */
using UnityEngine;

public class ProfileModelControl : MonoBehaviour {
	
	public static ProfileModelControl Instance = null;
	public delPetModelControl ModelControl;
	// Use this for initialization
	void Awake () {
		Instance = this;
	}
	
	void OnDrag( Vector2 delta )
	{
		if (ModelControl != null)
		{
			ModelControl( delta );
		}
	}
}
