using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Chat line of the battle scenes: the newest message received, with its channel image. A
	/// click opens the chat.
	/// </summary>
	class FightChatFrame : GUIFrame
	{
		public static FightChatFrame Instance = null;
		
		public List<FightChatMessage> messages = new List<FightChatMessage>();
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<FightChatFrame>("FightChat");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("FightChat", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("FightChat_Open", FightChat_Open);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("FightChat_Open");
		}
		
		private void FightChat_Open(string msg)
		{
			ChatFrame.Register(true);
		}
		
		/// <summary>
		/// Shows the channel image of the newest message's type.
		/// </summary>
		public void setLastFightChatMessage(int type)
		{
			Root.transform.FindChild("Camera/Panel/channel").GetComponent<UISprite>().spriteName = s_talk_show_info.GetDataById(type).image;
		}
		
		/// <summary>
		/// Shows the text of the newest message.
		/// </summary>
		public void setFightChatMessage()
		{
			FightChatMessage message = messages[messages.Count - 1];
			Root.transform.FindChild("Camera/Panel/message").GetComponent<UILabel>().text = message.vip + message.message;
		}
	}
}
