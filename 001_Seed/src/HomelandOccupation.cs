using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Choosing pets to occupy or defend a home: the pet pool and slots of HomelandGuard, plus the
/// enemy's pets and the fight button, whose tag is the target home.
/// </summary>
public class HomelandOccupation : HomelandGuard
{
	public static new HomelandOccupation Instance = null;

	public UILabel titleLabel;
	public UILabel enemyName;
	public NGUIButtonEvent fightButton;
	public UILabel buttonName;
	public List<HomelandPetItem> enemyPets = new List<HomelandPetItem>();

	void Awake()
	{
		Instance = this;
	}

	public void SetTitleLabel(string title)
	{
		titleLabel.text = title;
	}

	public void setButtonName(string name)
	{
		buttonName.text = name;
	}

	public void setEnemyName(string name)
	{
		enemyName.text = name;
	}

	public void setOccupationEventId(int id)
	{
		fightButton.Tag = id.ToString();
	}

	/// <summary>
	/// A pet that defends or occupies a home is not free.
	/// </summary>
	public bool ifTargetPetFree(int id)
	{
		foreach (HomelandPetItem item in allPets)
		{
			if (item.ItemID == id)
			{
				return item.state != HomelandPetState.Guarding && item.state != HomelandPetState.Occupation;
			}
		}
		return false;
	}

	/// <summary>
	/// Fills the first empty enemy slot.
	/// </summary>
	public void addItemToEnemyPetList(int id, string icon, string quality, int combat)
	{
		foreach (HomelandPetItem item in enemyPets)
		{
			if (item.ItemID < 0)
			{
				item.SetPetId(id);
				item.SetPetIcon(icon);
				item.SetPetQuality(quality);
				item.SetPetCombat(combat);
				item.SetPetStatus(HomelandPetState.UnSelect);
				return;
			}
		}
	}
}
