using UnityEngine;

/// <summary>
/// The weapons of the hero and the pet: the pages, the props now and at the next grade, the
/// upgrade cost and the daily rewards.
/// </summary>
public class Weapon : MonoBehaviour
{
	public static Weapon Instance = null;

	public DynamicTexture bg;
	public WeaponItemsControl itemcontrol;
	public WeaponCoinItem coinitem;
	public UILabel coinlabel;
	public UILabel pointlabel;
	public UILabel proplabel;
	public UILabel grade;
	public UILabel title;
	public WeaponPropItem item;			//the daily reward
	public WeaponPropItem groupitem;	//the guild's daily reward
	public WeaponPropItem[] propItems;
	public WeaponPropItem[] nextItems;
	public float offsetY2 = 30;

	void Awake()
	{
		Instance = this;
	}

	public WeaponPropItem GetItemByIndex(int index)
	{
		return index < propItems.Length ? propItems[index] : null;
	}

	public WeaponPropItem GetNextItemByIndex(int index)
	{
		return index < nextItems.Length ? nextItems[index] : null;
	}

	public void ResetItems()
	{
		foreach (WeaponPropItem prop in propItems)
		{
			prop.gameObject.SetActive(false);
		}
		foreach (WeaponPropItem prop in nextItems)
		{
			prop.gameObject.SetActive(false);
		}
	}
}
