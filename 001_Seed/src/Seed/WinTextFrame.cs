/*
 * Shows a text dialog registered as "WinText", where openUser records which caller opened it. The
 * cancel and ok events both close the frame and then remove its registration; ok also writes a
 * debug log line. Instance is set only between RegisterEvents and UnRegisteEvents.
 */
using UnityEngine;

namespace Seed
{
	/// <summary>
	/// 通用文本操作界面
	/// </summary>
	class WinTextFrame : GUIFrame
	{
		public enum OpenUserE
		{
			PetNickName = 1,
		}

		/// <summary>
		/// Defaults to PetNickName, the enum's only value.
		/// </summary>
		public WinTextFrame.OpenUserE openUser = WinTextFrame.OpenUserE.PetNickName;

		public WinTextFrame()
		{
		}

		public static WinTextFrame Instance = null;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<WinTextFrame>("WinText");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("WinText",false);
		}

		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("WinText_cancel",WinText_cancel);
			App.game.guiMgr.RegisterEvent("WinText_ok",WinText_ok);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("WinText_cancel");
			App.game.guiMgr.UnRegisterEvent("WinText_ok");
		}
		
		/// <summary>
		/// 初始化
		/// </summary>
		public override void Start()
		{
			base.Start();
		}
		
		public override void Update()
		{
			base.Update();
		}
		
		private void WinText_cancel(string msg)
		{
			App.game.guiMgr.CloseFrame("WinText");
			UnRegister();
		}
		
		private void WinText_ok(string msg)
		{
			Debuger.Log("WinText_ok");
			App.game.guiMgr.CloseFrame("WinText");
			UnRegister();
		}
	}
}
