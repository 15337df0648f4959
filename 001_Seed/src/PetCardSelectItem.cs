/*
 * PetCardItem sets a card cell's visibility, rarity background, icon and selection highlight;
 * petCardInfo bundles a card's id, background name and icon name.
 */
using UnityEngine;

public class PetCardItem : MonoBehaviour 
{
	public GameObject parent;
	public UISprite rarityBG;
	public DynamicTexture icon;
	public GameObject chooseEffect;
	public bool active;

	/// <summary>
	/// Toggles the parent object, not this one, and leaves the active field unchanged.
	/// </summary>
	public void setActive(bool active)
	{
		parent.SetActive(active);
	}

	public void setRarity(string name)
	{
		rarityBG.spriteName = name;
	}

	public void setIcon(string iconName)
	{
		icon.SetTexture(iconName);
	}

	public void setChoose(bool choose)
	{
		chooseEffect.SetActive (choose);
	}
}

internal class petCardInfo
{
	public int id;
	public string bg;
	public string icon;

	public petCardInfo(int ID, string BG, string Icon)
	{
		id = ID;
		bg = BG;
		icon = Icon;
	}
}
