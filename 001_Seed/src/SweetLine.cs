using UnityEngine;

/// <summary>
/// An exchange of the sweet activity; its button carries the exchange id and works while the
/// items needed are owned.
/// </summary>
public class SweetLine : MonoBehaviour
{
	public NGUIButtonEvent btn;
	public GameObject division;

	public void SetBtn(bool canExchange)
	{
		btn.ButtonEnable = canExchange;
	}
}
