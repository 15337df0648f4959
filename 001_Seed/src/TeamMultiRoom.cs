using UnityEngine;

/// <summary>
/// A room of a multiplayer fight: a TeamRoom whose roles show no combat.
/// </summary>
public class TeamMultiRoom : TeamRoom
{
	public static new TeamMultiRoom Instance = null;

	void Awake()
	{
		Instance = this;
		copyMessage.transform.localScale = Vector3.zero;
		copyHelp.transform.localScale = Vector3.zero;
	}

	public void addRole(long roleId, string icon, string name, string level, bool master, bool ready)
	{
		addRole(roleId, icon, name, level, string.Empty, master, ready);
	}
}
