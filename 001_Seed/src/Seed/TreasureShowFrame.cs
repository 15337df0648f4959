/*
 * Registers the TreasureShow frame with the GUI manager and only tracks its live instance in
 * Instance; it registers no GUI events of its own.
 */
using UnityEngine;
using AssemblyCSharp;
using Boomlagoon.JSON;


namespace Seed
{
	class TreasureShowFrame:GUIFrame
	{
		
		public static TreasureShowFrame Instance = null;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame <TreasureShowFrame>("TreasureShow");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("TreasureShow");
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
		}
	}
}
