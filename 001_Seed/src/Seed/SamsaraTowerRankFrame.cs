/*
 * Registers and shows the rank screen frame, whose only event closes and unregisters it again.
 */
using Boomlagoon.JSON;

namespace Seed
{
	class SamsaraTowerRankFrame : GUIFrame
	{
		public static SamsaraTowerRankFrame Instance = null;

		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<SamsaraTowerRankFrame>("SamsaraTowerRank");
			App.game.guiMgr.ShowFrame("SamsaraTowerRank", false);
		}

		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("SamsaraTowerRank", false);
		}

		public override void RegisterEvents()
		{
            Instance = this;
			App.game.guiMgr.RegisterEvent("SamsaraTowerRank_close",SamsaraTowerRank_close);
		}

		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("SamsaraTowerRank_close");
		}

		/// <summary>
		/// Closes the frame before unregistering it.
		/// </summary>
		void SamsaraTowerRank_close (string msg)
		{
			App.game.guiMgr.CloseFrame("SamsaraTowerRank");
			UnRegister();
		}
	}
}
