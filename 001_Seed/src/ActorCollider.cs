/*
 * Unity component that holds a public long server_id on its GameObject.
 */
using UnityEngine;

public class ActorCollider : MonoBehaviour {

	#region Fields

	// All Fields
	public long server_id;

	#endregion
}
