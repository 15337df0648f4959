using UnityEngine;

/// <summary>
/// A material of the fly-up screen with the number picked out of the number owned.
/// </summary>
public class MatItem : MonoBehaviour
{
	public int ItemID;

	public DynamicTexture icon;
	public UISprite bgIcon;
	public UILabel countLab;

	public void SetIcon(string iconName)
	{
		icon.SetTexture(iconName);
	}

	public void SetBgIcon(string iconName)
	{
		bgIcon.spriteName = iconName;
	}

	public void SetCount(int count, int total)
	{
		countLab.text = count + "/" + total;
	}
}
