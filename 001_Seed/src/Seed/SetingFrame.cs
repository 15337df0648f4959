/*
 * Drives the settings panel. Start copies the music, sound and hide-player flags from
 * localUserData into the Seting UI. Each toggle handler flips its flag, updates the UI, applies
 * the change through localUserData and saves it to PlayerPrefs as 0 or 1. Other buttons open the
 * protocol, announcement, comment and hint frames, query mail, or leave the account. When an SDK
 * is present, leaving goes through a PlatformHelper logout call. Without one, CommonTools
 * reconnects to the game or returns to login.
 */
using System;
using UnityEngine;

namespace Seed
{
    class SetingFrame : GUIFrame
    {
        public static SetingFrame Instance = null; //单例

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<SetingFrame>("Seting");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Seting");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Seting_BgMusic", Seting_BgMusic);
            App.game.guiMgr.RegisterEvent("Seting_GameMusic", Seting_GameMusic);
            App.game.guiMgr.RegisterEvent("Seting_Player", Seting_Player);
            App.game.guiMgr.RegisterEvent("Seting_Bug", Seting_Bug);
            App.game.guiMgr.RegisterEvent("Seting_Server", Seting_Server);
            App.game.guiMgr.RegisterEvent("Seting_Mail", Seting_Mail);
            App.game.guiMgr.RegisterEvent("Seting_Login", Seting_Login);
            App.game.guiMgr.RegisterEvent("Seting_Return", Seting_ChangeAccount);
            App.game.guiMgr.RegisterEvent("Seting_Close", Seting_Close);
            App.game.guiMgr.RegisterEvent("Seting_Announce", Seting_Announce);
            App.game.guiMgr.RegisterEvent("Seting_GoogleActivity", Seting_GoogleActivity);
            App.game.guiMgr.RegisterEvent("Seting_ShortPro", Seting_ShortPro);
            App.game.guiMgr.RegisterEvent("Seting_LongPro", Seting_LongPro);
            App.game.guiMgr.RegisterEvent("Seting_PassWord", Seting_PassWord);
            App.game.guiMgr.RegisterCloseEvent("Seting", Seting_Close);

        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Seting_BgMusic");
            App.game.guiMgr.UnRegisterEvent("Seting_GameMusic");
            App.game.guiMgr.UnRegisterEvent("Seting_Player");
            App.game.guiMgr.UnRegisterEvent("Seting_Bug");
            App.game.guiMgr.UnRegisterEvent("Seting_Server");
            App.game.guiMgr.UnRegisterEvent("Seting_Mail");
            App.game.guiMgr.UnRegisterEvent("Seting_Login");
            App.game.guiMgr.UnRegisterEvent("Seting_Return");
            App.game.guiMgr.UnRegisterEvent("Seting_Close");
            App.game.guiMgr.UnRegisterEvent("Seting_Announce");
            App.game.guiMgr.UnRegisterEvent("Seting_ShortPro");
            App.game.guiMgr.UnRegisterEvent("Seting_LongPro");
            App.game.guiMgr.UnRegisterEvent("Seting_PassWord");
            App.game.guiMgr.UnRegisterCloseEvent("Seting");
        }

        public override void Start()
        {
            base.Start();
            Seting.Instance.SetBgMusic(App.game.localUserData.isOpenBgMusic);
            Seting.Instance.SetGameMusic(App.game.localUserData.isOpenGameMusic);
            Seting.Instance.SetPlayer(App.game.localUserData.isHidePlayer);
            // The change-account label is replaced only when the platform defines a title and the
            // label exists.
            if (PlatformDefine.Setting_ChangeAccountTitle != null
                &&null != Seting.Instance.changeaccount
                )
            {
                Seting.Instance.changeaccount.text = PlatformDefine.Setting_ChangeAccountTitle;
            }
            // The change-account object is hidden every time the panel starts.
            Seting.Instance.ChangeAccount.SetActive(false);
            // The early return only skips showing GoogleActivity, because everything else in Start
            // has already run.
            if(null == Seting.Instance.GoogleActivity)
            {
                return;
            }
            Seting.Instance.GoogleActivity.SetActive(true);
            

        }

        public override void Update()
        {
            base.Update();
        }

        /// <summary>
        /// LongPro opens game info and ShortPro opens player info. Each registers ProtocolInfoFrame
        /// first so its Instance is available.
        /// </summary>
        private void Seting_LongPro(string msg)
        {
            ProtocolInfoFrame.Register();
            ProtocolInfoFrame.Instance.DisplayGameInfo();
        }

        private void Seting_ShortPro(string msg)
        {
            ProtocolInfoFrame.Register();
            ProtocolInfoFrame.Instance.DisplayPlayerInfo();
        }

        public void Seting_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("Seting");
            SetingFrame.UnRegister();
        }

        private void Seting_Announce(string msg)
        {
            DynamicAnnouncementFrame.Register();
            // The announcement frame is registered before the settings frame closes itself.
            Seting_Close(string.Empty);
        }

        private void Seting_GoogleActivity(string msg)
        {

            CommentFrame.ShowUI();
        }

        private void Seting_BgMusic(string msg)
        {

            // Flips the flag first, so the UI, the sound settings and the saved value all see the
            // new state. Convert.ToInt32 stores true as 1 and false as 0.
            App.game.localUserData.isOpenBgMusic = !App.game.localUserData.isOpenBgMusic;
            Seting.Instance.SetBgMusic(App.game.localUserData.isOpenBgMusic);
            App.game.localUserData.SetingGameSound();

            PlayerPrefs.SetInt("SetingOpenBgMusic", Convert.ToInt32(App.game.localUserData.isOpenBgMusic));
        }

        private void Seting_ChangeAccount(string msg)
        {
            // changeRole is set before either the reconnect or the SDK logout starts.
            App.game.gameStartFlow.getRoleFlow.changeRole = true;
            if (!PlatformDefine.IsSDK())
            {
                CommonTools.ReconnectToGame();
            }
            else
            {
                // The SDK logout here passes autologin true, unlike Seting_Login, which calls
                // logout with no arguments.
                Boomlagoon.JSON.JSONObject json = new Boomlagoon.JSON.JSONObject();
                json.Add("autologin", new Boomlagoon.JSON.JSONValue(true));
                PlatformHelper.call("logout", json);
            }
        }

        private void Seting_GameMusic(string msg)
        {
            App.game.localUserData.isOpenGameMusic = !App.game.localUserData.isOpenGameMusic;
            Seting.Instance.SetGameMusic(App.game.localUserData.isOpenGameMusic);
            App.game.localUserData.SetingGameSound();

            PlayerPrefs.SetInt("SetingOpenGameMusic", Convert.ToInt32(App.game.localUserData.isOpenGameMusic));
        }

        private void Seting_Player(string msg)
        {
            // Same order as the music toggles: flip, show, apply player visibility, then persist.
            App.game.localUserData.isHidePlayer = !App.game.localUserData.isHidePlayer;
            Seting.Instance.SetPlayer(App.game.localUserData.isHidePlayer);
            App.game.localUserData.SetingPlayerShow();
            PlayerPrefs.SetInt("SetingHidePlayer", Convert.ToInt32(App.game.localUserData.isHidePlayer));
        }

        private void Seting_Bug(string msg)
        {
            // The hint frame is registered and shown before its title and text are set through
            // WinHint.Instance.
            WinHintFrame.Register();
            App.game.guiMgr.ShowFrame("WinHint");
            WinHint.Instance.Title.text = App.game.multiLangMgr.GetText(5188);
            WinHint.Instance.Text.text = App.game.multiLangMgr.GetText("hint_seting_email");
        }

        private void Seting_Server(string msg)
        {
        }

        private void Seting_Mail(string msg)
        {
            // Sends the mail query, then closes the settings panel.
            MsgMail.FindMail();
            Seting_Close(string.Empty);
        }

        private void Seting_Login(string msg)
        {
            // Without an SDK this returns straight to the login screen, and changeRole is not set.
            if (!PlatformDefine.IsSDK())
            {
                CommonTools.BackToGameLogin();
            }
            else
            {
                PlatformHelper.call("logout");
            }
        }

        private void Seting_PassWord(string msg)
        {
            // Only sends the request; no UI is opened here.
            MsgAccount.RequestPassWordInfo();
        }
    }
}
