/*
 * Handles the platform-choice login screen. Each button handler stores a platform index in the
 * static lastLoginPlatform and forwards it to PlatformHelper.SelectPlatformLogin. The field is
 * static, so it persists after the frame is unregistered, and RegisterEvents replays it when the
 * role flow's loginToGame flag is set. Only the YK and Obsidian handlers close and unregister the
 * frame; the Display methods forward to LoginPlatformSelect.Instance.
 */
using UnityEngine;

namespace Seed
{
    class LoginPlatformSelectFrame : GUIFrame
    {
        public static LoginPlatformSelectFrame Instance = null;
        /// <summary>
        /// Holds the index last chosen by the handlers below, from 0 to 5, and defaults to 0.
        /// </summary>
        private static int lastLoginPlatform = 0;

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Login_YK", Login_YK);
            App.game.guiMgr.RegisterEvent("Login_WX", Login_WX);
            App.game.guiMgr.RegisterEvent("Login_QQ", Login_QQ);
            App.game.guiMgr.RegisterEvent("LoginPlatformSelect_Google", Login_Google);
            App.game.guiMgr.RegisterEvent("LoginPlatformSelect_Guest", Login_Guest);

            App.game.guiMgr.RegisterEvent("LoginPlatformSelect_Obsidian", Login_Obsidian);

            // On a return to login from the game, selects the last platform again without waiting
            // for a click.
            if (App.game.gameStartFlow.getRoleFlow.loginToGame)
            {
                //直接触发显示登录界面事件
                PlatformHelper.SelectPlatformLogin(lastLoginPlatform);
            }

            if(LoginMainUI.Instance != null)
            {
                // Hides the "BottomRight/Start" object found four parents above serverNameLab.
                LoginMainUI.Instance.serverNameLab.transform.parent.parent.parent.parent.FindChild("BottomRight/Start").gameObject.SetActive(false);
            }
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Login_YK");
            App.game.guiMgr.UnRegisterEvent("Login_WX");
            App.game.guiMgr.UnRegisterEvent("Login_QQ");
        }

        /// <summary>
        /// Unlike WX, QQ, Google and Guest, this handler also closes and unregisters the frame.
        /// </summary>
        private void Login_YK(string msg)
        {
            lastLoginPlatform = 0;
            PlatformHelper.SelectPlatformLogin(0);

            App.game.guiMgr.CloseFrame("LoginPlatformSelect");
            App.game.guiMgr.UnRegisterFrame("LoginPlatformSelect", false);
        }

        private void Login_WX(string msg)
        {
            lastLoginPlatform = 1;
            PlatformHelper.SelectPlatformLogin(1);
        }

        private void Login_QQ(string msg)
        {
            lastLoginPlatform = 2;
            PlatformHelper.SelectPlatformLogin(2);
        }

        private void Login_Google(string msg)
        {
            lastLoginPlatform = 3;
            PlatformHelper.SelectPlatformLogin(3);
        }

        private void Login_Guest(string msg)
        {
            lastLoginPlatform = 4;
            PlatformHelper.SelectPlatformLogin(4);
        }

        private void Login_Obsidian(string msg)
        {
            lastLoginPlatform = 5;
            PlatformHelper.SelectPlatformLogin(5);
            App.game.guiMgr.CloseFrame("LoginPlatformSelect");
            App.game.guiMgr.UnRegisterFrame("LoginPlatformSelect", false);
        }

        /// <summary>
        /// DisplayOnlyGoogleLogin, DisplayGoogleAndGuestLogin and DisplayLoginButton forward to
        /// LoginPlatformSelect.Instance, which must exist when they are called.
        /// </summary>
        public void DisplayOnlyGoogleLogin()
        {
            LoginPlatformSelect.Instance.DisplayOnlyGoogleLogin();
        }

        public void DisplayGoogleAndGuestLogin()
        {
            LoginPlatformSelect.Instance.DisplayGoogleAndGuestLogin();
        }

        public void DisplayLoginButton(bool hideguestlogin, bool hidemainlogin)
        {
            LoginPlatformSelect.Instance.DisplayLoginButton(hideguestlogin, hidemainlogin);
        }

        /// <summary>
        /// Performs the same close-and-unregister pair as the YK and Obsidian handlers.
        /// </summary>
        public void Close()
        {
            App.game.guiMgr.CloseFrame("LoginPlatformSelect");
            App.game.guiMgr.UnRegisterFrame("LoginPlatformSelect", false);
        }
    }
}
