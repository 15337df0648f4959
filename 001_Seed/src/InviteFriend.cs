/*
 * Manages two lists. Member slots are cloned left to right from a hidden template, and memberIds
 * runs parallel to members, with 0 marking a free slot. SetMember fills the first 0, and
 * RemoveMember sets that role's slot back to 0 and hides its Role child. Friend rows are cloned
 * into the scrolling panel, stacked by friendHeight, and each new row extends the panel bottom.
 * When a scroll ends at or past the bottom, InviteFriend_Border is sent; ClearFriends destroys the
 * rows and moves the panel back to zero.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A room waiting for friends: the map, the members' slots, and the friends online to invite
/// (the next page is asked for when the list stops at its bottom).
/// </summary>
public class InviteFriend : MonoBehaviour
{
	public static InviteFriend Instance = null;

	public bool IsMaster;
	public UILabel Label_Title;
	public DynamicTexture Texture_Map;
	public UILabel Label_MapLevel;
	public UILabel Label_MapStamina;
	public UILabel Label_MasterName;
	public Transform Trans_Leave;
	public Transform Trans_Start;
	public Transform Trans_Refresh;
	public GameObject copyMember;
	public int memberWidth = 120;
	public InviteFriendItem copyFriend;
	public int friendHeight = 90;
	public UIPanelController uiPanelController;

	private List<GameObject> members = new List<GameObject>();
	private List<long> memberIds = new List<long>();
	private List<InviteFriendItem> friends = new List<InviteFriendItem>();

	void Awake()
	{
		Instance = this;
		copyMember.transform.localScale = Vector3.zero;
		copyFriend.transform.localScale = Vector3.zero;
		uiPanelController.finishEventCallBack = MoveToBorder;
	}

	private void MoveToBorder()
	{
		if (uiPanelController.trans.localPosition.y >= uiPanelController.bottom)
		{
			Seed.App.game.guiMgr.sendEvnet("InviteFriend_Border", string.Empty);
		}
	}

	/// <summary>
	/// Makes count empty member slots.
	/// </summary>
	public void AddMemberPosition(int count)
	{
		// Starts from the current slot count. For example, with 3 slots, count 5 adds slots 3 and
		// 4, while a count of 3 or less adds none.
		for (int i = members.Count; i < count; i++)
		{
			GameObject obj = Instantiate(copyMember) as GameObject;
			obj.transform.parent = copyMember.transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = copyMember.transform.localPosition + new Vector3(memberWidth * i, 0, 0);
			obj.transform.FindChild("Role").gameObject.SetActive(false);
			members.Add(obj);
			// 0 marks the slot as free, so a role id of 0 cannot be told apart from an empty slot.
			memberIds.Add(0);
		}
	}

	/// <summary>
	/// Puts the role in the first free slot.
	/// </summary>
	public void SetMember(long roleId, string vip, string icon, string level, bool master)
	{
		// With no free slot, IndexOf gives -1 and the indexer throws, so slots must first be made
		// with AddMemberPosition.
		int index = memberIds.IndexOf(0);
		memberIds[index] = roleId;
		Transform role = members[index].transform.FindChild("Role");
		role.gameObject.SetActive(true);
		role.FindChild("Vip").GetComponent<UISprite>().spriteName = vip;
		role.FindChild("Icon").GetComponent<UISprite>().spriteName = icon;
		role.FindChild("Level").GetComponent<UILabel>().text = level;
		role.FindChild("Master").gameObject.SetActive(master);
	}

	public void RemoveMember(long roleId)
	{
		int index = memberIds.IndexOf(roleId);
		// Role ids that are not found are ignored.
		if (index >= 0)
		{
			memberIds[index] = 0;
			members[index].transform.FindChild("Role").gameObject.SetActive(false);
		}
	}

	public void AddFriend(long roleId, string vip, string icon, string name, string battle, string level)
	{
		GameObject obj = Instantiate(copyFriend.gameObject) as GameObject;
		obj.transform.parent = uiPanelController.trans;
		obj.transform.localScale = Vector3.one;
		// The position uses the count before this row is added, so with friendHeight 90 the rows
		// land at 0, -90, -180.
		obj.transform.localPosition = new Vector3(0, -friendHeight * friends.Count, 0);
		InviteFriendItem item = obj.GetComponent<InviteFriendItem>();
		item.roleId = roleId;
		item.InviteButton.Tag = roleId.ToString();
		item.vip.spriteName = vip;
		item.icon.spriteName = icon;
		item.nameLab.text = name;
		item.battleLab.text = battle;
		item.levelLab.text = level;
		friends.Add(item);
		uiPanelController.SetBottomByObjsTotalLength(friendHeight * friends.Count);
	}

	public void ClearFriends()
	{
		for (int i = 0; i < friends.Count; i++)
		{
			Destroy(friends[i].gameObject);
		}
		friends.Clear();
		// Only the scroll position is reset here. The panel bottom keeps the value set by the last
		// AddFriend.
		uiPanelController.trans.localPosition = Vector3.zero;
	}

	public int FriendCount()
	{
		return friends.Count;
	}

	public InviteFriendItem GetFriendItem(long roleId)
	{
		// Returns null when no friend has this role id. The first match wins.
		return friends.Find(item => item.roleId == roleId);
	}
}
