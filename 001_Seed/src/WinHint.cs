using UnityEngine;

/// <summary>
/// A hint window with a title and a text.
/// </summary>
public class WinHint : MonoBehaviour
{
	public static WinHint Instance = null;

	public UILabel Title;
	public UILabel Text;

	void Awake()
	{
		Instance = this;
	}
}
