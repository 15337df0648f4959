using UnityEngine;

/// <summary>
/// Raising courage for diamonds: the price, the courage and its damage bonus.
/// </summary>
public class UpCourage : MonoBehaviour
{
	public static UpCourage Instance = null;

	public UISprite icon;
	public UILabel Diamond;
	public UILabel CourageNum;
	public UILabel CourageDamage;
	public UILabel CourageDetails;
	public GameObject Limit;
	public GameObject Button;

	void Awake()
	{
		Instance = this;
	}
}
