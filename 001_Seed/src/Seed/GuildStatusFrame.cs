/*
 * Registers the GuildStatus frame and routes both its close button and the manager's close event
 * to one handler, which closes and then unregisters the frame. Instance is set while the frame's
 * events are registered and cleared when they are removed, so other code can test it for null.
 */
using UnityEngine;

namespace Seed
{
	/// <summary>
	/// The members' battle records of the guild battle, filled into GuildStatusView by the record
	/// reply.
	/// </summary>
	class GuildStatusFrame : GUIFrame
	{
		public static GuildStatusFrame Instance = null;
		
		/// <summary>
		/// With isShow left false the frame is only registered, and showing it is left to the
		/// caller.
		/// </summary>
		public static void Register(bool isShow = false)
		{
			App.game.guiMgr.RegisterFrame<GuildStatusFrame>("GuildStatus");
			if (isShow)
			{
				App.game.guiMgr.ShowFrame("GuildStatus", false);
			}
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("GuildStatus", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("GuildStatus_Close", GuildStatus_Close);
			App.game.guiMgr.RegisterCloseEvent("GuildStatus", GuildStatus_Close);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("GuildStatus_Close");
			App.game.guiMgr.UnRegisterCloseEvent("GuildStatus");
		}
		
		private void GuildStatus_Close(string msg)
		{
			App.game.guiMgr.CloseFrame("GuildStatus");
			UnRegister();
		}
	}
}
