/*
 * Shows help requests as rows. Register both registers and shows the frame, and RegisterEvents
 * hides the row template. Each addHelp call clones the template into a new row below the previous
 * ones. A click on a row's join button hands its tag to HelpList_Join, which parses it, joins the
 * room by the counterpart or the team path, and then closes and unregisters the frame.
 */
using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Help requests from other players' rooms. Each request is a clone of the row template
	/// Camera/Panel/List/Item; its join button carries "type,roomID,mapID" as the tag and is
	/// enabled only while the room can still be joined.
	/// </summary>
	class HelpListFrame : GUIFrame
	{
		public static HelpListFrame Instance = null;
		
		private const float rowHeight = 90;
		/// <summary>
		/// Counts the rows added so far and sets the next row's vertical offset. It only grows for
		/// the life of this frame instance.
		/// </summary>
		private int count = 0;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<HelpListFrame>("HelpList");
			App.game.guiMgr.ShowFrame("HelpList", false);
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("HelpList", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("HelpList_Join", HelpList_Join);
			App.game.guiMgr.RegisterEvent("HelpList_Close", HelpList_Close);
			App.game.guiMgr.RegisterCloseEvent("HelpList", HelpList_Close);
			// The template stays in the hierarchy as the clone source but is scaled to zero so it
			// never shows as a row. addHelp sets each clone's scale back to one.
			Root.transform.FindChild("Camera/Panel/List/Item").localScale = Vector3.zero;
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("HelpList_Join");
			App.game.guiMgr.UnRegisterEvent("HelpList_Close");
			App.game.guiMgr.UnRegisterCloseEvent("HelpList");
		}
		
		private void HelpList_Close(string msg)
		{
			App.game.guiMgr.CloseFrame("HelpList");
			UnRegister();
		}
		
		/// <summary>
		/// msg is "type,roomID,mapID".
		/// </summary>
		private void HelpList_Join(string msg)
		{
			string[] s = msg.Split(',');
			int type = int.Parse(s[0]);
			int roomId = int.Parse(s[1]);
			int mapId = int.Parse(s[2]);
			// The Default type joins through MsgCounterpart with the room id alone; every other
			// type also passes the activity type and map id to MsgTeam.
			if ((gift.ActivityType)type == gift.ActivityType.Default)
			{
				MsgCounterpart.JoinRoom(roomId);
			}
			else
			{
				MsgTeam.JoinRoom(roomId, (gift.ActivityType)type, mapId);
			}
			App.game.guiMgr.CloseFrame("HelpList");
			UnRegister();
		}
		
		public void addHelp(int career, string name, int level, int type, long roomID, int mapID, bool canJoin)
		{
			Transform template = Root.transform.FindChild("Camera/Panel/List/Item");
			GameObject row = GameObject.Instantiate(template.gameObject) as GameObject;
			row.transform.parent = template.parent;
			row.transform.localScale = Vector3.one;
			// Row n, counted from 0, sits rowHeight times n below the template. For example, the
			// third row has count 2 and is offset by -180.
			row.transform.localPosition = template.localPosition + new Vector3(0, -rowHeight * count, 0);
			count++;
			
			row.transform.FindChild("head").GetComponent<UISprite>().spriteName = CommonTools.GetHeadIcon(career);
			row.transform.FindChild("name").GetComponent<UILabel>().text = name;
			row.transform.FindChild("level").GetComponent<UILabel>().text = level.ToString();
			row.transform.FindChild("title").GetComponent<UILabel>().text = CommonTools.getTitleByTypeAndMapID(type, mapID, true);
			NGUIButtonEvent join = row.transform.FindChild("join").GetComponent<NGUIButtonEvent>();
			join.Tag = type + "," + roomID + "," + mapID;
			join.ButtonEnable = canJoin;
		}
	}
}
