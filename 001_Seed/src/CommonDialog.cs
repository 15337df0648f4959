/*
 * Exposes a dialog's title and text labels through a static Instance set in Awake.
 */
using UnityEngine;

public class CommonDialog : MonoBehaviour 
{
	public UILabel Title;
	public UILabel Text;

	public static CommonDialog Instance = null;

	void Awake()
	{
		Instance = this;
	}
}
