/*
 * Side menu with two tabs, Recharge and Privilege, that switches between the recharge and
 * privilege-card frames. Picking a tab closes the other tab's frame if it is open. It then
 * requests the chosen content from the server, unless that tab's frame is already open. Closing
 * the menu closes both content frames first, and unregistering releases the tab effect objects.
 */
namespace Seed
{
    class MenuListUIFrame : GUIFrame
    {
        public static MenuListUIFrame Instance = null;
        /// <summary>
        /// Two effect slots, released through resMgr when events are unregistered or when a tab is
        /// clicked.
        /// </summary>
        private UnityEngine.GameObject[] effectObj = new UnityEngine.GameObject[2];
        string effectName = "fx_ui_anniu_tishi";

        public MenuListUIFrame()
        {

        }

        public static void Register(bool Show)
        {
            App.game.guiMgr.RegisterFrame<MenuListUIFrame>("MenuListUI");
            if (Show)
                App.game.guiMgr.ShowFrame("MenuListUI", true);
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("MenuListUI", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;

            App.game.guiMgr.RegisterEvent("MenuListUI_Close", MenuListUI_Close);
            App.game.guiMgr.RegisterEvent("MenuListUI_Recharge", MenuListUI_Recharge);
            App.game.guiMgr.RegisterEvent("MenuListUI_Privilege", MenuListUI_Privilege);
            App.game.guiMgr.RegisterCloseEvent("MenuListUI", MenuListUI_Close);

        }

        public override void UnRegisteEvents()
        {
            // Each slot is handed to resMgr.Destory on teardown.
            for (int i = 0; i < effectObj.Length; i++)
            {
                App.game.resMgr.Destory(effectObj[i], false, true);
            }
            Instance = null;

            App.game.guiMgr.UnRegisterEvent("MenuListUI_Close");
            App.game.guiMgr.UnRegisterEvent("MenuListUI_Recharge");
            App.game.guiMgr.UnRegisterEvent("MenuListUI_Privilege");
            App.game.guiMgr.UnRegisterCloseEvent("MenuListUI");
        }

        public override void Start()
        {
            base.Start();
            Init();
        }

        public override void Update()
        {
            base.Update();
        }

        /// <summary>
        /// Open content frames are closed before the menu, so none remain after it goes away.
        /// </summary>
        private void MenuListUI_Close(string msg)
        {
            if (App.game.guiMgr.getFrame("Recharge") != null)
            {
                RechargeFrame.Instance.Recharge_Close();
            }
            if (App.game.guiMgr.getFrame("Privileged") != null)
            {
                PrivilegedFrame.Instance.Privileged_Close();
            }
            CloseUI();
        }

        public void CloseUI()
        {
            App.game.guiMgr.CloseFrame("MenuListUI");
            UnRegister();
        }

        private void MenuListUI_Recharge(string msg)
        {
            if (App.game.guiMgr.getFrame("Privileged") != null)
            {
                PrivilegedFrame.Instance.Privileged_Close();
            }
            // The early return stops a second click on an already open tab from sending the
            // request again. The other tab's frame has already been closed by this point.
            if (App.game.guiMgr.getFrame("Recharge") != null)
            {
                return;
            }
            // Only the first-recharge list request is sent here.
            MsgPayment.RequestFirstRechargeList();

            RefreshTabEffect(1);
        }

        private void MenuListUI_Privilege(string msg)
        {
            if (App.game.guiMgr.getFrame("Recharge") != null)
            {
                RechargeFrame.Instance.Recharge_Close();
            }
            if (App.game.guiMgr.getFrame("Privileged") != null)
            {
                return;
            }
            MsgGift.SendPrivilegeCardShow();
            RefreshTabEffect(0);
        }

        /// <summary>
        /// Tab 0 is Recharge and tab 1 is Privilege. Each tab's event name routes its clicks to the
        /// handlers registered above.
        /// </summary>
        private void Init()
        {
            MenuListUI.Instance.CreateItem(2);
            MenuListUI.Instance.tapGroup.Items[0].name = "Recharge";
            MenuListUI.Instance.tapGroup.Items[1].name = "Privilege";
            string title = App.game.multiLangMgr.GetText(700424);// 充值
            MenuListUI.Instance.SetTapItemInfo(0, "MenuListUI_Recharge", title, "left_tab_icon_cz");
            title = App.game.multiLangMgr.GetText(700568);// 特权卡
            MenuListUI.Instance.SetTapItemInfo(1, "MenuListUI_Privilege", title, "left_tab_icon_tq");

        }

        /// <summary>
        /// clickIndex 0 releases slot 0 and any other value releases slot 1. Recharge passes 1 and
        /// Privilege passes 0.
        /// </summary>
        public void RefreshTabEffect(int clickIndex)
        {
            if (clickIndex == 0)
            {
                App.game.resMgr.Destory(effectObj[0], false, true);
            }
            else
            {
                App.game.resMgr.Destory(effectObj[1], false, true);
            }
        }
    }
}
