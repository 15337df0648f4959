/*
 * Stores the state of the toggle that raised the current change callback as "true" or "false"
 * under the commentcheck key in PlayerPrefs.
 */
using UnityEngine;

public class Commentgame : MonoBehaviour {
	private string checkkey = "commentcheck";
	public void OnCheckValueChange()
	{
		if(UIToggle.current.value)
		{
			PlayerPrefs.SetString(checkkey,"true");
		}

		if(!UIToggle.current.value)
		{
			PlayerPrefs.SetString(checkkey,"false");
		}
	
	}
}
