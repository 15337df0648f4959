using UnityEngine;

/// <summary>
/// A weapon prop line: its name, its value and the progress to the next step.
/// </summary>
public class WeaponPropItem : MonoBehaviour
{
	public UILabel prop;
	public UILabel value;
	public UISlider bar;

	public float Percent
	{
		set { bar.value = value; }
	}
}
