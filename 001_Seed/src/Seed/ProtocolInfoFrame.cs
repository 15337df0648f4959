/*
 * Frame that shows one agreement page at a time. Register creates the frame and shows it, and the
 * caller then picks the page through Instance, which is set once RegisterEvents has run. Closing
 * closes the frame and unregisters it.
 */
using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Shows one of the three agreements, each a text page under Camera/Panel: "buy" (purchases),
	/// "game" (terms of the game) and "player" (the player's information).
	/// </summary>
	class ProtocolInfoFrame : GUIFrame
	{
		public static ProtocolInfoFrame Instance = null;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<ProtocolInfoFrame>("ProtocolInfo");
			App.game.guiMgr.ShowFrame("ProtocolInfo", true);
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("ProtocolInfo", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("ProtocolInfo_Close", ProtocolInfo_Close);
			// The frame's close event runs the same handler as the close button.
			App.game.guiMgr.RegisterCloseEvent("ProtocolInfo", ProtocolInfo_Close);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("ProtocolInfo_Close");
			App.game.guiMgr.UnRegisterCloseEvent("ProtocolInfo");
		}
		
		private void ProtocolInfo_Close(string msg)
		{
			App.game.guiMgr.CloseFrame("ProtocolInfo");
			UnRegister();
		}
		
		private void Display(string page)
		{
			// Each page is switched on or off by comparing its name, so exactly one is left
			// active; a page name that matches none hides all three.
			Transform panel = Root.transform.FindChild("Camera/Panel");
			panel.FindChild("buy").gameObject.SetActive(page == "buy");
			panel.FindChild("game").gameObject.SetActive(page == "game");
			panel.FindChild("player").gameObject.SetActive(page == "player");
		}
		
		public void DisplayBuyInfo()
		{
			Display("buy");
		}
		
		public void DisplayGameInfo()
		{
			Display("game");
		}
		
		public void DisplayPlayerInfo()
		{
			Display("player");
		}
	}
}
