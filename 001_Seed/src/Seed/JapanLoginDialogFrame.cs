/*
 * Backs the login screen's start and account-inherit flow by binding the dialog's button messages
 * and forwarding them to callbacks set by whoever opens the frame. Start records the name label's
 * colour and turns the login effect on. Opening the inherit window hides the entry window and the
 * effect, and closeInheritWindow reverses that, clears both inputs and restores the saved colour.
 * Instance is set in RegisterEvents and cleared in UnRegisteEvents.
 */
using System;
using UnityEngine;

namespace Seed
{
    class JapanLoginDialogFrame : GUIFrame
    {
        public static JapanLoginDialogFrame Instance = null;

        public JapanLoginDialogFrame()
        {

        }

        public override void RegisterEvents()
        {
            Instance = this;

            App.game.guiMgr.RegisterEvent("JapanLoginDialog_start", JapanLoginDialog_start);
            App.game.guiMgr.RegisterEvent("JapanLoginDialog_inheritWindow", JapanLoginDialog_inheritWindow);
            App.game.guiMgr.RegisterEvent("JapanLoginDialog_inherit", JapanLoginDialog_inherit);
            App.game.guiMgr.RegisterEvent("JapanLoginDialog_inheritClose", JapanLoginDialog_inheritClose);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;

            App.game.guiMgr.UnRegisterEvent("JapanLoginDialog_start");
            App.game.guiMgr.UnRegisterEvent("JapanLoginDialog_inherit");
            App.game.guiMgr.UnRegisterEvent("JapanLoginDialog_inheritWindow");
            App.game.guiMgr.UnRegisterEvent("JapanLoginDialog_inheritClose");
        }

        /// <summary>
        /// Captured in Start from the name label so closeInheritWindow can reset both labels to it.
        /// It holds the default colour until Start has run.
        /// </summary>
        private UnityEngine.Color defaultColor;
        public override void Start()
        {
            defaultColor = JapanLoginDialog.Instance.Login_Name.label.color;
            JapanLoginDialog.Instance.showLoginEffect(true);
            JapanLoginDialog.Instance.SetVersionUI(App.game.multiLangMgr.GetText(700323, PlatformDefine.getFullVersion())); //Version
        }

        public delegate void StartGameCallBack();
        public StartGameCallBack startCallBack;
        /// <summary>
        /// Does nothing when no start callback is set, and otherwise runs the callback and then
        /// turns on the start effect.
        /// </summary>
        private void JapanLoginDialog_start(string msg)
        {
            if (startCallBack != null)
            {
                startCallBack.Invoke();
                JapanLoginDialog.Instance.showStartEffect(true);
            }
        }

        public delegate void InheritCallBack(String accountName, String passWord);
        public InheritCallBack inheritCallBack;
        private void JapanLoginDialog_inheritWindow(string msg)
        {
            JapanLoginDialog.Instance.showEnterWindow(false);
            JapanLoginDialog.Instance.showInheritWindow(true);
            JapanLoginDialog.Instance.showLoginEffect(false);
        }

        /// <summary>
        /// Passes the current name and password inputs to the callback unchanged, and ignores the
        /// click when no callback is set.
        /// </summary>
        private void JapanLoginDialog_inherit(string msg)
        {
            if (inheritCallBack != null)
            {
                string accountName = JapanLoginDialog.Instance.Login_Name.value;
                string password = JapanLoginDialog.Instance.Login_Password.value;
                inheritCallBack.Invoke(accountName, password);
            }
        }

        private void JapanLoginDialog_inheritClose(string msg)
        {
            closeInheritWindow();
        }

        /// <summary>
        /// Public so it can be called from outside. It restores the entry view, empties both inputs
        /// and sets both label colours back to the saved name colour, undoing any colour change
        /// made while inheriting.
        /// </summary>
        public void closeInheritWindow()
        {
            JapanLoginDialog.Instance.showEnterWindow(true);
            JapanLoginDialog.Instance.showLoginEffect(true);
            JapanLoginDialog.Instance.showInheritWindow(false);
            JapanLoginDialog.Instance.Login_Name.value = string.Empty;
            JapanLoginDialog.Instance.Login_Password.value = string.Empty;
            JapanLoginDialog.Instance.Login_Name.label.color = defaultColor;
            JapanLoginDialog.Instance.Login_Password.label.color = defaultColor;
        }
    }
}
