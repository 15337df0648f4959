using UnityEngine;

/// <summary>
/// Spins the object about its z axis while enabled, one turn every time seconds.
/// </summary>
public class RotateInCircle : MonoBehaviour
{
	public float time = 1f;

	void Update()
	{
		transform.localEulerAngles += new Vector3(0, 0, -360f * Time.deltaTime / time);
	}
}
