using UnityEngine;

/// <summary>
/// A partner card (bag page, fly-up list, current and next partner). id is the partner's server
/// id; mask covers a card that is in use or picked.
/// </summary>
public class PartnerItem : MonoBehaviour
{
	public int ItemID;
	public long id;

	public UISprite icon;
	public UISprite bgIcon;
	public UISprite[] stars;
	public UILabel lvlLab;
	public UILabel valueLab;
	public UILabel nameLab;
	public UILabel propText;
	public UILabel protectText;
	public UISprite mask;

	public void SetIcon(string iconName)
	{
		icon.spriteName = iconName;
	}

	public void SetBgIcon(string iconName)
	{
		bgIcon.spriteName = iconName;
	}

	/// <summary>
	/// Shows the first count stars with the star sprite starIcon.
	/// </summary>
	public void SetStar(int count, string starIcon)
	{
		for (int i = 0; i < stars.Length; i++)
		{
			stars[i].spriteName = starIcon;
			stars[i].gameObject.SetActive(i < count);
		}
	}

	public void Setlvl(int lvl)
	{
		lvlLab.text = lvl.ToString();
	}

	public void SetValue(int value)
	{
		valueLab.text = value.ToString();
	}

	public void SetName(string name)
	{
		nameLab.text = name;
	}
}
