/*
 * Static-instance holder for one label, set through SetShowLabel.
 */
using UnityEngine;

public class WorldBossStamina : MonoBehaviour {

	public UILabel label;
	public static WorldBossStamina Instance = null;
	void Awake()
	{
		Instance = this;
	}
	
	public void SetShowLabel(string str)
	{
		label.text = str;
	}
}
