using UnityEngine;

/// <summary>
/// One open room in a room list: the master's head, level, name and combat, the member count and
/// the join button.
/// </summary>
public class TeamRoomItem : MonoBehaviour
{
	public long roomID;

	public UISprite roleIcon;
	public UILabel roleLevel;
	public UILabel roleName;
	public UILabel roleCombat;
	public UILabel progressLabel;
	public GameObject buttonAdd;

	public void setRoleIcon(string icon)
	{
		roleIcon.spriteName = icon;
	}

	public void setRoleLevel(int level)
	{
		roleLevel.text = level.ToString();
	}

	public void setRoleName(string name)
	{
		roleName.text = name;
	}

	public void setRoleCombat(int combat)
	{
		roleCombat.text = combat.ToString();
	}

	public void setButtonAddActive(bool active)
	{
		buttonAdd.SetActive(active);
	}

	public void setProgressLabel(int current, int max)
	{
		progressLabel.text = current + "/" + max;
	}
}
