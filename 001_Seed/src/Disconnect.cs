using UnityEngine;

/// <summary>
/// The connection-lost dialog.
/// </summary>
public class Disconnect : MonoBehaviour
{
	public static Disconnect instance = null;

	public UILabel contents;

	void Awake()
	{
		instance = this;
	}
}
