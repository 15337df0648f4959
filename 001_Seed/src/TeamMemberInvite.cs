/*
 * Builds invite rows from a template in the list of the given roleType, placing each row by the
 * index the caller gives. sortRoles then restacks every list with online players first while
 * keeping the order within each group. onlineRoles collects the ids of online players across all
 * lists and is never cleared here, so an id once added as online stays sorted first.
 * hasInviteFriend hides the invite button of every row with that id in any list.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The players to invite, a list per kind (friends, guild members, players around). A row's
/// invite button carries the role id; rows of online players come first.
/// </summary>
public class TeamMemberInvite : MonoBehaviour
{
	public enum roleType
	{
		friend,
		guild,
		arround,
	}

	public static TeamMemberInvite Instance = null;

	/// <summary>
	/// Indexed by (int)roleType.
	/// </summary>
	public Transform[] lists = new Transform[3];		//by roleType
	public CounterpartRoleItem copyItem;
	public int rowHeight = 90;

	/// <summary>
	/// One list of rows per roleType, in the same order as lists.
	/// </summary>
	private List<CounterpartRoleItem>[] rows = { new List<CounterpartRoleItem>(), new List<CounterpartRoleItem>(), new List<CounterpartRoleItem>() };
	private List<long> onlineRoles = new List<long>();

	void Awake()
	{
		Instance = this;
		copyItem.gameObject.SetActive(false);
	}

	public void clearRoles(roleType type)
	{
		for (int i = 0; i < lists.Length; i++)
		{
			// Only the list of the given type is shown.
			lists[i].gameObject.SetActive(i == (int)type);
		}
		foreach (CounterpartRoleItem row in rows[(int)type])
		{
			Destroy(row.gameObject);
		}
		rows[(int)type].Clear();
	}

	/// <summary>
	/// isBack gives the row the alternate background.
	/// </summary>
	public void addRoleItem(int index, long roleId, string icon, string name, string level, string combat, bool canInvite, bool isOnline, bool isBack, roleType type)
	{
		GameObject obj = Instantiate(copyItem.gameObject) as GameObject;
		obj.transform.parent = lists[(int)type];
		obj.transform.localScale = Vector3.one;
		// The row's place comes from index; sortRoles later overrides it.
		obj.transform.localPosition = new Vector3(0, -rowHeight * index, 0);
		obj.SetActive(true);
		CounterpartRoleItem row = obj.GetComponent<CounterpartRoleItem>();
		row.setInviteID(roleId);
		row.setRoleIcon(icon);
		row.setRoleName(name);
		row.setRoleLevel(level);
		row.setCombatNum(combat);
		row.setButtonInviteActive(canInvite);
		row.setDivisionActive(isBack);
		if (isOnline)
		{
			onlineRoles.Add(roleId);
		}
		rows[(int)type].Add(row);
	}

	public void sortRoles()
	{
		foreach (List<CounterpartRoleItem> list in rows)
		{
			// FindAll keeps the list order: rows A offline, B online, C offline end up as B at 0,
			// A at -rowHeight and C at -2 × rowHeight.
			List<CounterpartRoleItem> sorted = list.FindAll(row => onlineRoles.Contains(row.targetRoleID));
			sorted.AddRange(list.FindAll(row => !onlineRoles.Contains(row.targetRoleID)));
			for (int i = 0; i < sorted.Count; i++)
			{
				sorted[i].transform.localPosition = new Vector3(0, -rowHeight * i, 0);
			}
		}
	}

	public void hasInviteFriend(long roleId)
	{
		foreach (List<CounterpartRoleItem> list in rows)
		{
			foreach (CounterpartRoleItem row in list)
			{
				if (row.targetRoleID == roleId)
				{
					// Every row with this id, in every list, loses its invite button.
					row.setButtonInviteActive(false);
				}
			}
		}
	}
}
