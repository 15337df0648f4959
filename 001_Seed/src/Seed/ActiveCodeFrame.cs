/*
 * Shows a popup for entering an activation code. Register adds the frame to the GUI manager and
 * can show it at once. RegisterEvents binds the close, background and fetch handlers and publishes
 * the live frame through Instance. Both close paths close the frame and then unregister it, so the
 * next Register starts fresh.
 */
using UnityEngine;

namespace Seed
{
	class ActiveCodeFrame : GUIFrame {
		public ActiveCodeFrame() {}
		public static ActiveCodeFrame Instance = null;
		public static void Register(bool isShow = false) {
			App.game.guiMgr.RegisterFrame<ActiveCodeFrame>("ActiveCode");
			if(isShow) {
				App.game.guiMgr.ShowFrame("ActiveCode", false);
			}
		}

		public static void UnRegister() {
			
			App.game.guiMgr.UnRegisterFrame ("ActiveCode",false);
		}
		
		public override void RegisterEvents(){
			Instance = this;
			App.game.guiMgr.RegisterEvent ("ActiveCode_Close", ActiveCode_Close);
			App.game.guiMgr.RegisterEvent ("ActiveCode_ClickBg", ActiveCode_ClickBg);
			App.game.guiMgr.RegisterEvent ("ActiveCode_Fetch", ActiveCode_Fetch);
			App.game.guiMgr.RegisterCloseEvent ("ActiveCode",ActiveCode_Close); 
		}
		
		public override void UnRegisteEvents(){
			Instance = null;
			App.game.guiMgr.UnRegisterEvent ("ActiveCode_ClickBg");
			App.game.guiMgr.UnRegisterEvent ("ActiveCode_Close");
			App.game.guiMgr.UnRegisterEvent ("ActiveCode_Fetch");
			App.game.guiMgr.UnRegisterCloseEvent("ActiveCode");
		}
		
		public override void Start(){
			base.Start ();
		}
		
		public override void Update(){
			base.Update ();
		}
		
		void ActiveCode_Close(string msg) {
			App.game.guiMgr.CloseFrame ("ActiveCode");
			UnRegister ();
		}
		
		
		void ActiveCode_ClickBg(string msg) {
			App.game.guiMgr.CloseFrame ("ActiveCode");
			UnRegister ();
		}
		void ActiveCode_Fetch(string msg) {
			// Reads the text typed into the separate ActiveCode view's input field. An empty or
			// null entry sends nothing and leaves the popup open.
			if(!string.IsNullOrEmpty(ActiveCode.Instance.input.value)) 
			{
				MsgActivities.SendActiveCode(ActiveCode.Instance.input.value);
			}
		}
		
		

	}
}
