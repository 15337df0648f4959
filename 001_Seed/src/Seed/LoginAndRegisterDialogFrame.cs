/*
 * Turns the login and register dialog's GUI events into calls on delegates the owner assigns. The
 * login and register events read the text fields of LoginAndRegisterDialog.Instance and pass them
 * to loginCallBack or registerCallBack. Quit calls outCallBack, and the shortcut calls
 * quickJoinCallBack only if one is set. Start fills the login fields from values saved in
 * PlayerPrefs.
 */
using UnityEngine;

namespace Seed
{
    class LoginAndRegisterDialogFrame : GUIFrame
    {
        public delegate void LoginCallBack(string name, string password);

        public delegate void RegisterCallBack(string name, string pass1, string pass2);

        public delegate void OutCallBack();//按下退出游戏的回调

        public delegate void QuickJoinCallBack();

        /// <summary>
        /// loginCallBack, registerCallBack and outCallBack are invoked without a null check, so
        /// they must be assigned before their events fire; only quickJoinCallBack may stay null.
        /// </summary>
        public LoginAndRegisterDialogFrame.LoginCallBack loginCallBack;
        public LoginAndRegisterDialogFrame.RegisterCallBack registerCallBack;
        public LoginAndRegisterDialogFrame.QuickJoinCallBack quickJoinCallBack;
        public LoginAndRegisterDialogFrame.OutCallBack outCallBack;

        private bool isSend = true;
        public static LoginAndRegisterDialogFrame Instance = null;


        public override void RegisterEvents()
        {
            Instance = this;

            App.game.guiMgr.RegisterEvent("LoginAndRegisterDialog_Close", LoginAndRegisterDialog_Close);
            App.game.guiMgr.RegisterEvent("LoginAndRegisterDialog_Login", LoginAndRegisterDialog_Login);
            App.game.guiMgr.RegisterEvent("LoginAndRegisterDialog_Register", LoginAndRegisterDialog_Register);
            App.game.guiMgr.RegisterEvent("LoginAndRegisterDialog_Quit", LoginAndRegisterDialog_Quit);
            App.game.guiMgr.RegisterEvent("LoginAndRegisterDialog_Shortcut", LoginAndRegisterDialog_Shortcut);
            // The GUI manager's close of this frame takes the same path as the close button.
            App.game.guiMgr.RegisterCloseEvent("LoginAndRegisterDialog", LoginAndRegisterDialog_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;

            App.game.guiMgr.UnRegisterEvent("LoginAndRegisterDialog_Close");
            App.game.guiMgr.UnRegisterEvent("LoginAndRegisterDialog_Login");
            App.game.guiMgr.UnRegisterEvent("LoginAndRegisterDialog_Register");
            App.game.guiMgr.UnRegisterEvent("LoginAndRegisterDialog_Quit");
            App.game.guiMgr.UnRegisterEvent("LoginAndRegisterDialog_Shortcut");
            App.game.guiMgr.UnRegisterCloseEvent("LoginAndRegisterDialog");
        }

        private void LoginAndRegisterDialog_Close(string msg)
        {
            // Closes before unregistering, the same order the other frames use.
            App.game.guiMgr.CloseFrame("LoginAndRegisterDialog");
            App.game.guiMgr.UnRegisterFrame("LoginAndRegisterDialog", false);
        }

        private void LoginAndRegisterDialog_Login(string msg)
        {
            // Values are read from the input widgets at the moment the event fires.
            string user = LoginAndRegisterDialog.Instance.Login_Name.value;

            string pass = LoginAndRegisterDialog.Instance.Login_Password.value;

            loginCallBack(user, pass);
            Debuger.Log("LoginAndRegisterDialog_Login : " + user);
        }

        private void LoginAndRegisterDialog_Register(string msg)
        {
            string user = LoginAndRegisterDialog.Instance.Register_Name.value;

            string pass1 = LoginAndRegisterDialog.Instance.Register_Password1.value;

            string pass2 = LoginAndRegisterDialog.Instance.Register_Password2.value;

            // Both password entries are passed unchanged; any comparison is left to the callback.
            registerCallBack(user, pass1, pass2);
            Debuger.Log("LoginAndRegisterDialog_Register : " + user);
        }

        private void LoginAndRegisterDialog_Quit(string msg)
        {
            outCallBack();
        }

        private void LoginAndRegisterDialog_Shortcut(string msg)
        {
            if (quickJoinCallBack != null)
            {
                quickJoinCallBack();
            }
        }

        public override void Start()
        {
            base.Start();

            // PlayerPrefs.GetString returns an empty string for a missing key, so the
            // IsNullOrEmpty checks leave the widgets' defaults in place.
            string name = PlayerPrefs.GetString("save_username");
            string password = PlayerPrefs.GetString("save_password");
            if (!string.IsNullOrEmpty(name))
            {
                LoginAndRegisterDialog.Instance.Login_Name.value = name;
            }
            if (!string.IsNullOrEmpty(password))
            {
                LoginAndRegisterDialog.Instance.Login_Password.value = password;
            }
        }

        public override void Update()
        {
            base.Update();
        }
    }
}
