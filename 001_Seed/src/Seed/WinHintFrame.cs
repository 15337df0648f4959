/*
 * Shows a hint dialog registered as "WinHint". Its only event, WinHint_Confirm, closes the frame
 * and then removes its registration. Instance points at the frame only between RegisterEvents and
 * UnRegisteEvents.
 */
using UnityEngine;

namespace Seed
{
	/// <summary>
	/// 通用提示界面
	/// </summary>
	class WinHintFrame : GUIFrame
	{
		public WinHintFrame()
		{
		}

		public static WinHintFrame Instance = null;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<WinHintFrame>("WinHint");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("WinHint",false);
		}

		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("WinHint_Confirm",WinHint_Confirm);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("WinHint_Confirm");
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
		
		/// <summary>
		/// Closes before unregistering, the same order the other frames here use.
		/// </summary>
		private void WinHint_Confirm(string msg)
		{
			App.game.guiMgr.CloseFrame("WinHint");
			UnRegister();
		}
	}
}
