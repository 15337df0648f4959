using UnityEngine;

namespace Seed
{
	/// <summary>
	/// The star that flies across the screen in a guide step; the guide removes it when the flight
	/// ends.
	/// </summary>
	class FlyStarFrame : GUIFrame
	{
		public static FlyStarFrame Instance = null;
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("FlyStar", false);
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
