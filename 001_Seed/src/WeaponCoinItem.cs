using UnityEngine;

/// <summary>
/// What upgrading a weapon costs: coins or souls, whichever is used is marked.
/// </summary>
public class WeaponCoinItem : MonoBehaviour
{
	public UILabel coin;
	public GameObject coinused;
	public UILabel soulvalue;
	public GameObject soulused;
}
