/*
 * Shows a disconnect dialog and handles its confirm button. The static ShowMessage returns early
 * when disconnect dialogs are shielded or one is already active; otherwise it unregisters the
 * announcement frame if present, registers and shows this frame with the given text or the default
 * localized message, and records whether confirming should quit. On confirm the game either quits,
 * opening AppUrl first when set, or goes back to login or reconnects, through the SDK's logout
 * call on SDK builds.
 */
using UnityEngine;

namespace Seed
{
    class DisconnectFrame : GUIFrame
    {
		public static DisconnectFrame Instance;
		
		public DisconnectFrame()
		{
		}
		
        #region unity3d loop funcs
        public override void Start()
        {
            base.Start();
			// Any connecting indicator is ended as soon as the dialog starts.
			ConnectingFrame.EndConnect();
        }
		
		public override void Update()
        {
            base.Update();
        }
		
        #endregion
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("Disconnect_Ensure", Disconnect_Ensure);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("Disconnect_Ensure");
		}
				
		public static string AppUrl = string.Empty;
		
		/// <summary>
		/// Static so the choice made in ShowMessage is still there when the confirm handler of the
		/// newly registered frame reads it.
		/// </summary>
		private static bool QuitGame;
        public static void ShowMessage(string content = "",bool quit = false)
        {
			if(CommonDialogFrame.ShieldDisconnect)
				return;
			if(DynamicAnnouncementFrame.Instance != null)
				DynamicAnnouncementFrame.UnRegister();
			if(Instance != null && Instance.Active)
				return;
			QuitGame = quit;
			App.game.guiMgr.RegisterFrame<DisconnectFrame>("Disconnect");
			if(string.IsNullOrEmpty(content))
				Disconnect.instance.contents.text = App.game.multiLangMgr.GetText("disconnect1");
			else
				Disconnect.instance.contents.text = content;
			App.game.guiMgr.ShowFrame("Disconnect");
        }
		
		private void Disconnect_Ensure(string msg)
		{
			if(QuitGame)
			{
				if(!string.IsNullOrEmpty(AppUrl))
					Application.OpenURL(AppUrl);
				Application.Quit();
			}
			else
			{
				if(App.game != null)
					App.game.simulationMgr.SinglePveDataIns.isSingleMap = false;
				// While a character select or creation screen is active, confirming returns to
				// login, or logs out through the SDK, instead of reconnecting.
				if((App.game.guiMgr.getFrame("ChangeCharacter") != null && App.game.guiMgr.getFrame("ChangeCharacter").Active) ||
					(App.game.guiMgr.getFrame("CreateCharacter") != null && App.game.guiMgr.getFrame("CreateCharacter").Active))
				{
					Debuger.Log(" ----------------------- > Disconnect_Ensure 1");
					if(!PlatformDefine.IsSDK())
					{
						CommonTools.BackToGameLogin();
					}
					else
					{
						PlatformHelper.call("logout");
					}
				}
				else
				{
					Debuger.Log(" ----------------------- > Disconnect_Ensure 2");
					if(!PlatformDefine.IsSDK())
					{
						CommonTools.ReconnectToGame();
					}
					else
					{
						// On SDK builds this logout carries autologin=true, unlike the
						// character-screen branch.
						Boomlagoon.JSON.JSONObject jo = new Boomlagoon.JSON.JSONObject();
						jo.Add("autologin", new Boomlagoon.JSON.JSONValue(true));
						PlatformHelper.call("logout", jo);
					}
				}
			}
		}
    }
}
