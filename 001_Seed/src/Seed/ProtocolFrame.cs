using UnityEngine;

namespace Seed
{
	/// <summary>
	/// The terms of service the player must agree to before logging in; agreeing calls back the
	/// protocol flow.
	/// </summary>
	class ProtocolFrame : GUIFrame
	{
		public delegate void AgreeEvent();
		
		public static ProtocolFrame Instance = null;
		
		public AgreeEvent ProtocolCallBack;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<ProtocolFrame>("Protocol");
			App.game.guiMgr.ShowFrame("Protocol", false);
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("Protocol", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("Protocol_Agree", Protocol_Agree);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("Protocol_Agree");
		}
		
		private void Protocol_Agree(string msg)
		{
			ProtocolCallBack();
			App.game.guiMgr.CloseFrame("Protocol");
			UnRegister();
		}
	}
}
