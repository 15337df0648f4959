/*
 * Backs the homeland message board, which has two tabs: tab 1 shows log records and tab 2 shows
 * player messages. The refresh methods clear the cached list and the HomelandMessageBoard panel,
 * then send a request through MsgHomeland. addMessage and addLog fill the caches, and
 * setMessageBoard and setLogBoard render them into the panel. Update watches for a repeated drag
 * on the message scroll view and requests the next page, using index and messageSize. roleID, the
 * board owner, is sent with every message and log request. isMyBoard is passed to the panel with
 * messages and with type 1 log entries.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Display-ready message. iconName and vipName are sprite names built in addMessage, and
	/// messageTime is already formatted.
	/// </summary>
	public class HomelandMessage
	{
		public string iconName;
		public string vipName;
		public int level;
		public string playerName;
		public string messageTime;
		public string messageContext;
		public int messageId;
	}

	/// <summary>
	/// Raw log record. type and param choose the text template in setLogBoard, and name, thirdName
	/// and value fill it.
	/// </summary>
	public class HomelandLog
	{
		public int id;
		public int type;
		public long roleID;
		public string name;
		public int param;
		public string time;
		public long thirdID;
		public string thirdName;
		public int value;
	}

	class HomelandMessageBoardFrame : GUIFrame
	{
		public long roleID;
		public string roleName;
		/// <summary>
		/// Page position set by setMessageIndex; requsetMoreMessage sends index+1.
		/// </summary>
		private int index;
		public List<HomelandMessage> messages = new List<HomelandMessage>();
		public List<HomelandLog> logs = new List<HomelandLog>();
		public static HomelandMessageBoardFrame Instance = null;
		/// <summary>
		/// Holds the ID chosen in message_delete until deleteMessageConfirm runs. A second delete
		/// click before confirming replaces it.
		/// </summary>
		private int messageId;

		private bool isMyBoard = true;

		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<HomelandMessageBoardFrame>("HomelandMessageBoard");
		}

		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("HomelandMessageBoard");
		}

		public override void RegisterEvents ()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("homelandmessage_tag", new GUIMgr.ButtonEvent(this.message_tag));
			App.game.guiMgr.RegisterEvent("homelandmessage_commit", new GUIMgr.ButtonEvent(this.message_commit));
			App.game.guiMgr.RegisterEvent("homelandmessage_delete", new GUIMgr.ButtonEvent(this.message_delete));
			App.game.guiMgr.RegisterEvent("homelandvisitback", new GUIMgr.ButtonEvent(this.visitback));
			App.game.guiMgr.RegisterEvent("homemessageboard_close", new GUIMgr.ButtonEvent(this.message_close));
			App.game.guiMgr.RegisterCloseEvent("HomelandMessageBoard",new GUIMgr.ButtonEvent(this.message_close));
		}
		
		public override void UnRegisteEvents ()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("homelandmessage_tag");
			App.game.guiMgr.UnRegisterEvent("homelandmessage_commit");
			App.game.guiMgr.UnRegisterEvent("homelandmessage_delete");
			App.game.guiMgr.UnRegisterEvent("homelandvisitback");
			App.game.guiMgr.UnRegisterEvent("homemessageboard_close");
			App.game.guiMgr.UnRegisterCloseEvent("HomelandMessageBoard");
		}

		/// <summary>
		/// Page size, 10 by default. Start replaces it with config entry 41073 when that entry
		/// exists, and setMessageSize can replace it again. int.Parse throws if the config number
		/// is not numeric.
		/// </summary>
		int messageSize = 10;
		public override void Start ()
		{
			base.Start ();
			s_config_info.s_config_info_data data = s_config_info.GetDataById(41073);
			if(data != null)
			{
				messageSize = int.Parse(data.number);
			}
		}

		public override void Update ()
		{
			base.Update ();
			// The flag is reset right after the request so that one drag triggers only one page
			// request.
			if(HomelandMessageBoard.Instance != null && HomelandMessageBoard.Instance.messageScrollView.isSecondSameDirectionDrag)
			{
				requsetMoreMessage();
				HomelandMessageBoard.Instance.messageScrollView.isSecondSameDirectionDrag = false;
			}
		}

		/// <summary>
		/// msg is the tab number. The tab is highlighted first; then 1 reloads logs and 2 reloads
		/// messages. Other values only change the highlight.
		/// </summary>
		private void message_tag(string msg)
		{
			HomelandMessageBoard.Instance.setTagActive(int.Parse(msg));

			if(int.Parse(msg) == 1)
			{
				refreshLogBoard(roleID);
			}
			else if(int.Parse(msg) == 2)
			{
				refreshMessageBoard(roleID);
			}
		}

		/// <summary>
		/// Rejects an empty input and a count above 50, each with its own tip. The text is filtered
		/// and stripped of colour markup before sending, and the input is cleared at once without
		/// waiting for the server.
		/// </summary>
		private void message_commit(string msg)
		{
			int count = HomelandMessageBoard.Instance.getMessageCount();
			if(count == 0)
			{
				ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(8000368));
				return;
			}
			else if(count > 50)
			{
				ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(8000367));
				return;
			}

			string content = HomelandMessageBoard.Instance.messageInput.value;
			content = CommonTools.TextFilter(content);
			content = CommonTools.RemoveStringColor(content);
			MsgHomeland.SendHomeMessage(roleID, content);

			HomelandMessageBoard.Instance.messageInput.value = string.Empty;
		}

		private void message_delete(string msg)
		{
			// The ID is kept in a field because the dialog answers later, through
			// deleteMessageConfirm.
			messageId = int.Parse(msg);
			string deleteMsg = "Are you sure to delete message?";
			deleteMsg = App.game.multiLangMgr.GetText(8000388);
			SelectDialogFrame.SelectDisplay(deleteMsg, string.Empty, App.game.multiLangMgr.GetText("cancel"), App.game.multiLangMgr.GetText("sure"), deleteMessageConfirm);
		}

		/// <summary>
		/// Choice 2 sends the delete request and removes the row from the panel straight away.
		/// Choice 1 only dismisses the dialog.
		/// </summary>
		private void deleteMessageConfirm(int choice)
		{
			if(choice == 1)
			{
				App.game.guiMgr.CloseFrame("SelectDialog");
				App.game.guiMgr.UnRegisterFrame("SelectDialog");
			}
			else if(choice == 2)
			{
				App.game.guiMgr.CloseFrame("SelectDialog");
				App.game.guiMgr.UnRegisterFrame("SelectDialog");

				MsgHomeland.DeleteHomeMessage(messageId);

				HomelandMessageBoard.Instance.deleteMessage(messageId);
			}
		}

		/// <summary>
		/// msg is a role ID; the frame requests that home page and then closes itself.
		/// </summary>
		private void visitback(string msg)
		{
			MsgHomeland.RequestHomePage(long.Parse(msg));
			closeFrame();
		}
		
		private void message_close(string msg)
		{
			closeFrame();
		}
		
		private void closeFrame()
		{
			App.game.guiMgr.CloseFrame("HomelandMessageBoard");
			UnRegister();
		}

		public void setMyBoard(bool isMy)
		{
			isMyBoard = isMy;
		}

		public void setMessageIndex(int No)
		{
			index = No;
		}

		public void setMessageSize(int size)
		{
			messageSize = size;
		}

		/// <summary>
		/// Linear search by messageId. addMessage uses it so that a message received twice is
		/// cached only once.
		/// </summary>
		bool ifContainTargetMessage(int id)
		{
			for(int i=0; i<messages.Count; i++)
			{
				if(messages[i].messageId == id)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Skips IDs that are already cached. The VIP sprite name is padded to two digits, so level
		/// 7 becomes "vip_07" and level 12 becomes "vip_12".
		/// </summary>
		public void addMessage(int id, long roleId, string playerName, int career, int level, int vipLevel, string context, int createTime)
		{
			if(ifContainTargetMessage(id))
			{
				return;
			}

			HomelandMessage message = new HomelandMessage();
			message.iconName = CommonTools.GetHeadIcon(career);
			if(vipLevel < 10)
			{
				message.vipName = "vip_0" + vipLevel;
			}
			else
			{
				message.vipName = "vip_" + vipLevel;
			}
			
			message.messageId = id;
			message.playerName = playerName;
			message.level = level;
			message.messageContext = context;
			message.messageTime = CommonTools.getTimeString(createTime);
			
			messages.Add(message);
		}

		/// <summary>
		/// Unlike addMessage, it appends with no duplicate check.
		/// </summary>
		public void addLog(int id, int type, long roleId, string playerName, int param, int createTime, long thirdID, string thirdName, int value)
		{
			HomelandLog log = new HomelandLog();
			log.id = id;
			log.name = playerName;
			log.param = param;
			log.roleID = roleId;
			log.time = CommonTools.getTimeString(createTime);
			log.type = type;
            log.thirdID = thirdID;
            log.thirdName = thirdName;
			log.value = value;
			logs.Add(log);
		}

		/// <summary>
		/// The cached list is cleared even when the panel is closed. The panel is cleared only when
		/// it exists, and the first request starts at 0.
		/// </summary>
		public void refreshMessageBoard(long roleId)
		{
			messages.Clear();
			if(HomelandMessageBoard.Instance != null)
			{
				HomelandMessageBoard.Instance.clearMessage();
			}
			MsgHomeland.RequestHomeMessage(roleId, 0, messageSize);
		}

		/// <summary>
		/// Logs are reloaded whole; there is no paging for them.
		/// </summary>
		public void refreshLogBoard(long roleId)
		{
			logs.Clear();
			if(HomelandMessageBoard.Instance != null)
			{
				HomelandMessageBoard.Instance.clearNews();
			}
			MsgHomeland.RequestHomeRecordLog(roleId);
		}

		/// <summary>
		/// For example, after setMessageIndex(2) this sends 3 with the current page size for the
		/// same roleID.
		/// </summary>
		public void requsetMoreMessage()
		{
			MsgHomeland.RequestHomeMessage(roleID, index+1, messageSize);
		}

		public void setPopularity(int popularity)
		{
			HomelandMessageBoard.Instance.setPopularity(popularity);
		}

		/// <summary>
		/// Pushes every cached message to the panel in list order. It does not clear the panel
		/// first.
		/// </summary>
		public void setMessageBoard()
		{
			for(int i=0; i<messages.Count; i++)
			{
				HomelandMessageBoard.Instance.addMessage(messages[i].iconName, messages[i].vipName, messages[i].level, 
				                                         messages[i].playerName, messages[i].messageTime, messages[i].messageContext, messages[i].messageId, isMyBoard);
			}
		}

		/// <summary>
		/// Reads the owner's name from HomelandFrame.Instance.homeName, so that frame must exist.
		/// Logs of types other than 1, 2 or 3 are skipped. An unknown param still adds an entry:
		/// type 1 shows only the name, and types 2 and 3 show empty text.
		/// </summary>
		public void setLogBoard()
		{
			roleName = HomelandFrame.Instance.homeName;
			for(int i=0; i<logs.Count; i++)
			{
				string newsContext = string.Empty;
				if(logs[i].type == 1)
				{
					// The actor's name is wrapped in blue markup. Template 8000399 then gets one
					// of three words chosen by param 1 to 3.
					newsContext = CommonTools.color_blue + logs[i].name + CommonTools.multiLanguageColor_end;
					switch(logs[i].param)
					{
					case 2:
						newsContext += App.game.multiLangMgr.GetText(8000399, new string[]{App.game.multiLangMgr.GetText(8000400)});
						break;
					case 1:
						newsContext += App.game.multiLangMgr.GetText(8000399, new string[]{App.game.multiLangMgr.GetText(8000402)});
						break;
					case 3:
						newsContext += App.game.multiLangMgr.GetText(8000399, new string[]{App.game.multiLangMgr.GetText(8000401)});
						break;
					default:
						break;
					}
					HomelandMessageBoard.Instance.addNews(logs[i].time, newsContext, logs[i].roleID, isMyBoard);
				}
                else if (logs[i].type == 2)
				{
					// The order of the names passed differs by case. For example, case 2 starts
					// with thirdName and case 3 with the owner's name, and the template decides
					// where each name goes. Type 2 and 3 entries always pass false instead of
					// isMyBoard.
					switch(logs[i].param)
					{
					case 1:
                        newsContext += App.game.multiLangMgr.GetText(10000083, new string[]{logs[i].name, roleName, roleName});
						break;
					case 2:
                        newsContext += App.game.multiLangMgr.GetText(10000084, new string[]{logs[i].thirdName, logs[i].name, roleName});
						break;
					case 3:
                        newsContext += App.game.multiLangMgr.GetText(10000086, new string[]{roleName, logs[i].name, logs[i].thirdName});
						break;
					case 4:
						newsContext += App.game.multiLangMgr.GetText(21000518, new string[]{roleName, logs[i].thirdName, logs[i].name});
						break;
					case 5:
                        newsContext += App.game.multiLangMgr.GetText(10000087, new string[]{logs[i].thirdName, logs[i].name, roleName});
						break;
					case 6:
                        newsContext += App.game.multiLangMgr.GetText(10000088, new string[]{roleName, logs[i].name, logs[i].thirdName});
						break;
					case 7:
                        // Uses the same template as case 1, with the owner first and the log name
                        // in both later slots.
                        newsContext += App.game.multiLangMgr.GetText(10000083, new string[]{roleName, logs[i].name, logs[i].name});
						break;
					case 8:
                        newsContext += App.game.multiLangMgr.GetText(10000085, new string[]{logs[i].name, roleName});
						break;
					case 9:
						newsContext += App.game.multiLangMgr.GetText(21000517, new string[]{roleName, logs[i].name});
						break;

					case 10:
						// The only case that shows the numeric value, as text.
						newsContext += App.game.multiLangMgr.GetText(10000089, new string[]{logs[i].name,roleName,logs[i].value.ToString()});
						break;
					default:
						break;
					}
					HomelandMessageBoard.Instance.addNews(logs[i].time, newsContext, logs[i].roleID, false);
				}
                else if (logs[i].type == 3)
				{
					switch(logs[i].param)
					{
					case 1:
						// Uses the same templates 10000061 to 10000069 as
						// HomelandMolestFrame.addNewsItem, filled with the log name and the
						// owner's name.
						newsContext += App.game.multiLangMgr.GetText(10000061, new string[]{logs[i].name, roleName});
						break;
					case 2:
						newsContext += App.game.multiLangMgr.GetText(10000062, new string[]{logs[i].name, roleName});
						break;
					case 3:
						newsContext += App.game.multiLangMgr.GetText(10000063, new string[]{logs[i].name, roleName});
						break;
					case 4:
						newsContext += App.game.multiLangMgr.GetText(10000064, new string[]{logs[i].name, roleName});
						break;
					case 5:
						newsContext += App.game.multiLangMgr.GetText(10000065, new string[]{logs[i].name, roleName});
						break;
					case 6:
						newsContext += App.game.multiLangMgr.GetText(10000066, new string[]{logs[i].name, roleName});
						break;
					case 7:
						newsContext += App.game.multiLangMgr.GetText(10000067, new string[]{logs[i].name, roleName});
						break;
					case 8:
						newsContext += App.game.multiLangMgr.GetText(10000068, new string[]{logs[i].name, roleName});
						break;
					case 9:
						newsContext += App.game.multiLangMgr.GetText(10000069, new string[]{logs[i].name, roleName});
						break;
					default:
						break;
					}
					HomelandMessageBoard.Instance.addNews(logs[i].time, newsContext, logs[i].roleID, false);
				}
			}
		}

	}
}
