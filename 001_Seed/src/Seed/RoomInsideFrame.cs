using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Inside a team room (PVE, PVP or the end battle): the members in their slots with their
	/// readiness, the master's start button and the members' ready button. Slot i is the child
	/// "user" + i of Camera/Panel/Users; a click on a slot opens the member's card.
	/// </summary>
	class RoomInsideFrame : GUIFrame
	{
		public class RoomUser
		{
			public long id;
			public string head = string.Empty;
			public string name = string.Empty;
			public string level = string.Empty;
			public int state;
			public int vip;
			public int power;
			public string server = string.Empty;
			public bool IsMaster;
		}
		
		public static RoomInsideFrame Instance = null;
		public static RoomInsideType roomInsideType = RoomInsideType.PVE;
		
		public long roomId = 0;
		public int MapId = 0;
		public int league = 0;
		
		// The local player's entry.
		public RoomUser Owner = new RoomUser();
		
		private List<RoomUser> users = new List<RoomUser>();
		private const int maxUser = 4;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<RoomInsideFrame>("RoomInside");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("RoomInside", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("RoomInside_Close", RoomInside_Close);
			App.game.guiMgr.RegisterEvent("RoomInside_Ready", RoomInside_Ready);
			App.game.guiMgr.RegisterEvent("RoomInside_ClickUser", RoomInside_ClickUser);
			App.game.guiMgr.RegisterCloseEvent("RoomInside", RoomInside_Close);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("RoomInside_Close");
			App.game.guiMgr.UnRegisterEvent("RoomInside_Ready");
			App.game.guiMgr.UnRegisterEvent("RoomInside_ClickUser");
			App.game.guiMgr.UnRegisterCloseEvent("RoomInside");
		}
		
		/// <summary>
		/// Leaves the room; the leave reply closes the frame.
		/// </summary>
		private void RoomInside_Close(string msg)
		{
			switch (roomInsideType)
			{
				case RoomInsideType.PVP:
					MsgPVP.SendLeaveRoom();
					break;
				case RoomInsideType.TheEndBattle:
					MsgCrysis.SendLeaveRoom();
					break;
				default:
					MsgPVE.SendLeaveRoom(true);
					break;
			}
		}
		
		/// <summary>
		/// The master starts (in PVP: starts or stops matching); the others toggle their
		/// readiness.
		/// </summary>
		private void RoomInside_Ready(string msg)
		{
			switch (roomInsideType)
			{
				case RoomInsideType.PVP:
					if (Owner.IsMaster)
					{
						MsgPVP.SendStartMatch();
					}
					else
					{
						MsgPVP.SendPrepare();
					}
					break;
				case RoomInsideType.TheEndBattle:
					if (Owner.IsMaster)
					{
						MsgCrysis.SendStart();
					}
					else
					{
						MsgCrysis.SendPrepare();
					}
					break;
				default:
					if (Owner.IsMaster)
					{
						MsgPVE.SendStart();
					}
					else
					{
						MsgPVE.SendPrepare();
					}
					break;
			}
		}
		
		/// <summary>
		/// msg is the slot; another member's card opens and the slot is marked as checked.
		/// </summary>
		private void RoomInside_ClickUser(string msg)
		{
			int index = int.Parse(msg);
			if (index >= users.Count || users[index].id == App.game.localUserData.UserID)
			{
				return;
			}
			MemberInfoFrame.Register(true);
			MemberInfoFrame.Instance.UserId = users[index].id;
			GetSlot(index).FindChild("check").localScale = Vector3.one;
		}
		
		private Transform GetSlot(int index)
		{
			return Root.transform.FindChild("Camera/Panel/Users/user" + index);
		}
		
		private int IndexOf(long userId)
		{
			for (int i = 0; i < users.Count; i++)
			{
				if (users[i].id == userId)
				{
					return i;
				}
			}
			return -1;
		}
		
		/// <summary>
		/// Redraws every slot; slots past the members are emptied.
		/// </summary>
		private void ShowUsers()
		{
			for (int i = 0; i < maxUser; i++)
			{
				Transform slot = GetSlot(i);
				bool used = i < users.Count;
				slot.FindChild("head").GetComponent<UISprite>().spriteName = used ? users[i].head : string.Empty;
				slot.FindChild("name").GetComponent<UILabel>().text = used ? users[i].name : string.Empty;
				slot.FindChild("level").GetComponent<UILabel>().text = used ? users[i].level : string.Empty;
				slot.FindChild("power").GetComponent<UILabel>().text = used ? users[i].power.ToString() : string.Empty;
				slot.FindChild("vip").GetComponent<UILabel>().text = used ? users[i].vip.ToString() : string.Empty;
				slot.FindChild("server").GetComponent<UILabel>().text = used ? users[i].server : string.Empty;
				slot.FindChild("master").localScale = used && users[i].IsMaster ? Vector3.one : Vector3.zero;
				slot.FindChild("ready").localScale = used && users[i].state == (int)RoomUserStatus.Ready ? Vector3.one : Vector3.zero;
				slot.FindChild("check").localScale = Vector3.zero;
			}
			RoomInside.Instance.ReadyTitle.text = App.game.multiLangMgr.GetText(Owner.IsMaster ? "start" : "ready");
		}
		
		/// <summary>
		/// Adds a member; index 0 makes it the master, -1 appends. The local player's entry
		/// becomes the Owner.
		/// </summary>
		private void AddUser(int index, long userId, string head, string name, string level, int state, int vip, int power, string server)
		{
			RoomUser user = new RoomUser();
			user.id = userId;
			user.head = head;
			user.name = name;
			user.level = level;
			user.state = state;
			user.vip = vip;
			user.power = power;
			user.server = server;
			user.IsMaster = index == 0;
			if (userId == App.game.localUserData.UserID)
			{
				Owner = user;
			}
			int old = IndexOf(userId);
			if (old >= 0)
			{
				users.RemoveAt(old);
			}
			if (index >= 0 && index <= users.Count)
			{
				users.Insert(index, user);
			}
			else
			{
				users.Add(user);
			}
			ShowUsers();
		}
		
		/// <summary>
		/// isNotNotice: the member is ready without a ready notice.
		/// </summary>
		public void AddUser_PVE(int index, long userId, string head, string name, string level, int state, bool isNotNotice, int vip, int power, string server)
		{
			AddUser(index, userId, head, name, level, isNotNotice ? (int)RoomUserStatus.Ready : state, vip, power, server);
		}
		
		/// <summary>
		/// isPlaying: the member is still in a fight and counts as not ready.
		/// </summary>
		public void AddUser_PVP(int index, long userId, string head, string name, string level, int state, bool isPlaying, int vip, int power, string server)
		{
			AddUser(index, userId, head, name, level, isPlaying ? (int)RoomUserStatus.Unready : state, vip, power, server);
		}
		
		public void RemoveUser(long userId)
		{
			int index = IndexOf(userId);
			if (index >= 0)
			{
				users.RemoveAt(index);
				ShowUsers();
			}
		}
		
		public void ChangeMaster(long userId, bool isMaster)
		{
			foreach (RoomUser user in users)
			{
				user.IsMaster = user.id == userId ? isMaster : false;
			}
			ShowUsers();
		}
		
		public void SetState(long userId, int state)
		{
			int index = IndexOf(userId);
			if (index >= 0)
			{
				users[index].state = state;
				ShowUsers();
			}
		}
		
		public int GetState(long userId)
		{
			int index = IndexOf(userId);
			return index >= 0 ? users[index].state : (int)RoomUserStatus.Unready;
		}
		
		/// <summary>
		/// The member's card was closed: its slot is no longer marked.
		/// </summary>
		public void CancelPlayerCheck(long userId)
		{
			int index = IndexOf(userId);
			if (index >= 0)
			{
				GetSlot(index).FindChild("check").localScale = Vector3.zero;
			}
		}
	}
}
