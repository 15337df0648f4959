using UnityEngine;

/// <summary>
/// A weapon page: the weapon's picture with its glow and its name.
/// </summary>
public class WeaponItem : MonoBehaviour
{
	public DynamicTexture icon;
	public DynamicTexture bg;
	public UILabel name;
}
