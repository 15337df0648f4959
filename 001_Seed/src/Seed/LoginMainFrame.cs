/*
 * Login screen frame: it routes three named GUI button events to handlers that run callbacks set
 * by other code, and it adds server entries with a localized suffix. RegisterEvents publishes the
 * static Instance, and UnRegisteEvents clears it and removes each event by the same name it was
 * registered under. Start hides parts of the login UI, and the first Update raises every child
 * panel's depth once.
 */
namespace Seed
{
    using UnityEngine;

    internal class LoginMainFrame : GUIFrame
    {
        public delegate void EnterGameCallBack();

        public delegate void SetAllServerCallBack();

        /// <summary>
        /// Both callbacks are invoked without a check, so they must be assigned before any
        /// registered button fires.
        /// </summary>
        public EnterGameCallBack enterGameCallBack;
        public SetAllServerCallBack setAllServerCallBack;
        public static LoginMainFrame Instance = null;
        private bool isInit = true;

        public void AddServer(string serverId, string name, bool isrecommended, bool isSelected = false)
        {
            // Recommended servers get the "login_recommend" text appended and all others get
            // "login_new", so every entry carries one of the two suffixes.
            if (isrecommended)
            {
                name = name + App.game.multiLangMgr.GetText("login_recommend", null);
            }
            else
            {
                name = name + App.game.multiLangMgr.GetText("login_new", null);
            }
            LoginMain.Instance.AddServer(serverId, name, isrecommended, isSelected);
        }

        private void LoginMain_GameStart(string msg)
        {
            this.enterGameCallBack();
        }

        private void LoginMain_SelectServer(string msg)
        {
            this.setAllServerCallBack();
        }

        private void LoginMain_WholeServers(string msg)
        {
            // Registers and shows the server list frame before the callback runs.
            App.game.guiMgr.RegisterFrame<ServersListFrame>("ServersList");
            App.game.guiMgr.ShowFrame("ServersList", false);
            this.setAllServerCallBack();
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("LoginMain_GameStart", new GUIMgr.ButtonEvent(this.LoginMain_GameStart));
            App.game.guiMgr.RegisterEvent("LoginMain_WholeServers", new GUIMgr.ButtonEvent(this.LoginMain_WholeServers));
            App.game.guiMgr.RegisterEvent("LoginMain_SelectServer", new GUIMgr.ButtonEvent(this.LoginMain_SelectServer));
        }

        public override void Start()
        {
            base.Start();
            // Hides the label's grandparent, so the whole group holding the server name
            // disappears, not just the label.
            LoginMainUI.Instance.serverNameLab.transform.parent.parent.gameObject.SetActive(false);
            LoginMainUI.Instance.startTra.gameObject.SetActive(false);
        }

        public override void Update()
        {
            base.Update();
            // isInit starts true, so this runs only on the first Update. Panels at depths 0 and 2
            // become 1 and 3, keeping their order.
            if (this.isInit)
            {
                this.isInit = false;
                UIPanel[] componentsInChildren = base.Root.GetComponentsInChildren<UIPanel>();
                int i = 0;
                int length = componentsInChildren.Length;
                while (i < length)
                {
                    componentsInChildren[i].depth++;
                    i++;
                }
            }
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("LoginMain_GameStart");
            App.game.guiMgr.UnRegisterEvent("LoginMain_WholeServers");
            App.game.guiMgr.UnRegisterEvent("LoginMain_SelectServer");
        }
    }
}
