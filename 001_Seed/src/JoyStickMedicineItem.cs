using UnityEngine;

/// <summary>
/// The potion button of the joystick: its icon, the cooldown cover and the potions left.
/// </summary>
public class JoyStickMedicineItem : MonoBehaviour
{
	public UISprite Icon;
	public UISprite Bg;
	public UILabel numLab;

	public int Num
	{
		set { numLab.text = value.ToString(); }
	}
}
