/*
 * Drives the recharge shop. RechargeFrame fills the shop grid from the recharge table and the
 * player's VIP data, and opens a purchase box when an item is clicked. It also shows a connecting
 * spinner between the platform pay callback and either the server's reply or a timeout.
 * RechargeTapFrame is the tabbed container registered under the "WinTap" name. Its Init builds two
 * tabs and selects the recharge tab, which registers RechargeFrame, copies MsgPayment.moneyStatus
 * into FirstRechareMap and only then calls open(), because open and recharge read that map to pick
 * first-purchase bonuses.
 */
using System;
using System.Collections.Generic;
using Boomlagoon.JSON;

namespace Seed
{
    class RechargeFrame : GUIFrame
    {
        /// <summary>
        /// Set in RegisterEvents and cleared in UnRegisteEvents. PlatformRechargeCallBack treats
        /// null as "no recharge frame registered" and ignores the pay callback.
        /// </summary>
        public static RechargeFrame Instance = null;
        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<RechargeFrame>("Recharge");
        }

        // unregister the frame
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Recharge", false);
        }

        // all event registered in this frame
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("recharge", recharge);
            App.game.guiMgr.RegisterEvent("privilege", privilege);
            App.game.guiMgr.RegisterEvent("Recharge_ClickBg", Recharge_ClickBg);
            App.game.guiMgr.RegisterEvent("Recharge_law", Recharge_law);
            App.game.localUserData.RegisterSyncLab(ResourceSync);
            PlatformHelper.RegisterFunc(PLATFORM_CALLBACK_FUN.PAY, PlatformRechargeCallBack);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("recharge");
            App.game.guiMgr.UnRegisterEvent("privilege");
            App.game.guiMgr.UnRegisterEvent("Recharge_ClickBg");
            App.game.guiMgr.UnRegisterEvent("Recharge_law");
            App.game.localUserData.UnRegisterSyncLab(ResourceSync);
        }

        /// <summary>
        /// Static, so the last seen blue diamond count survives frame re-registration; Update keeps
        /// it in step with localUserData.Diaminds_Blue.
        /// </summary>
        public static long lastDiaminds = 0;

        /// <summary>
        /// Maps a recharge id to the value received by HandleFirstRecharge. For coin packages only
        /// the presence of a key matters: no key means the first purchase. For month packages the
        /// stored value is passed to the month package box, or 0 when the key is missing or the
        /// value is zero or less.
        /// </summary>
        public  Dictionary<int, int> FirstRechareMap = new Dictionary<int, int>();
        /// <summary>
        /// Values must match the type column of s_recharge_info rows; recharge and open compare
        /// against them after casting to int.
        /// </summary>
        public  enum RechargeType {
            COIN_PACKAGE =2,
            MONTH_PACKAGE = 1,
        }

        /// <summary>
        /// Pay callback registered with PlatformHelper in RegisterEvents; once UnRegisteEvents has
        /// cleared Instance, it returns without showing the spinner.
        /// </summary>
        public void PlatformRechargeCallBack(JSONObject obj)
        {
            if (Instance == null)
            {
                return;
            }
            // Shows the spinner and stamps the start time in ticks; a nonzero StartConnectTime is
            // what lets Update close the spinner if ServerRechargeCallBack never runs.
            ConnectingFrame.StartConnect(string.Empty);
            StartConnectTime = DateTime.Now.Ticks;
        }

        /// <summary>
        /// Runs when the server confirms the payment; resetting StartConnectTime to 0 also stops
        /// the timeout check in Update.
        /// </summary>
        public void ServerRechargeCallBack()
        {
            ConnectingFrame.EndConnect();
            StartConnectTime = 0;
        }

        /// <summary>
        /// Sync listener registered with localUserData; only the blue and red diamond types refresh
        /// labels, and any other sync type is ignored.
        /// </summary>
        public void ResourceSync(profile.Sync.SyncType type, int item)
        {
            if (type == profile.Sync.SyncType.BlueDiamond)
            {
                Recharge.Instance.yuanBaoNum.text = CommonTools.NumberFormat(App.game.localUserData.Diaminds_Blue);
            }
            else if (type == profile.Sync.SyncType.RedDiamond)
            {
                Recharge.Instance.SetWCYBNum((int)App.game.localUserData.Diaminds_Red);
            }
        }

        /// <summary>
        /// Zero means no pending payment; any other value is a DateTime.Now.Ticks stamp. It is
        /// static, so it is shared by every instance.
        /// </summary>
        public static long StartConnectTime = 0;//开始转菊花的时间 后台要求30s后若没有通知则自动关闭

        //open UI
        public override void Start()
        {
            base.Start();
            // Both balances are filled on open so the labels are correct before any sync arrives.
            Recharge.Instance.yuanBaoNum.text = CommonTools.NumberFormat(App.game.localUserData.Diaminds_Blue);
            Recharge.Instance.SetWCYBNum((int)App.game.localUserData.Diaminds_Red);
            
        }

        // called per frame when the UI showed
        public override void Update()
        {
            base.Update();
            if (StartConnectTime != 0)
            {
                // The elapsed time is measured in DateTime ticks (100-nanosecond units). Past the
                // threshold the spinner is closed and the stamp is reset, so the check fires once.
                if (DateTime.Now.Ticks - StartConnectTime > 30 * 1000 * 1000)//30秒
                {
                    ConnectingFrame.EndConnect();
                    StartConnectTime = 0;
                }
            }
            if (lastDiaminds != App.game.localUserData.Diaminds_Blue)
            {
                lastDiaminds = App.game.localUserData.Diaminds_Blue;
            }
            return;
        }

        private void recharge(string msg)
        {
            Debuger.Log("recharge" + msg);
            // msg carries the recharge id as text, and a non-numeric msg makes Int32.Parse throw.
            // An id with no table row returns before the buy frame is registered.
            int id = Int32.Parse(msg);
            s_recharge_info.s_recharge_info_data rechareInfo = s_recharge_info.GetDataById(id);
            if( rechareInfo == null)
            {
                return;
            }
            
            RechargeBuyFrame.Register();
            float price = rechareInfo.cost;
            // For a coin package, the last argument is the bonus: the full diamond amount when the
            // map has no entry (first purchase), otherwise the row's extra. Example: diamond 600
            // and extra 60 pass 600, 600 on the first purchase and 600, 60 afterwards.
            if (rechareInfo.type == (int)RechargeType.COIN_PACKAGE)    //金币类型
            {
                if(!FirstRechareMap.ContainsKey(rechareInfo.id))   //首冲送钻石
                {
                    // The row's name holds a numeric text id that is parsed and looked up in
                    // multiLangMgr.
                    RechargeBuyFrame.Instance.ShowCoinPackageBox(rechareInfo.id, App.game.multiLangMgr.GetText(Int32.Parse(rechareInfo.name)), price, rechareInfo.diamond,rechareInfo.diamond);
                }
                else
                {
                    RechargeBuyFrame.Instance.ShowCoinPackageBox(rechareInfo.id, App.game.multiLangMgr.GetText(Int32.Parse(rechareInfo.name)), price, rechareInfo.diamond,rechareInfo.extra);
                }
            }else if(rechareInfo.type == (int)RechargeType.MONTH_PACKAGE)
            {
                // For a month package, a missing entry or a stored value of zero or less passes 0
                // as the fourth argument; otherwise the stored value is passed, with diamond last
                // in both cases.
                if (!FirstRechareMap.ContainsKey(rechareInfo.id) || FirstRechareMap[rechareInfo.id] <= 0)
                {
                    RechargeBuyFrame.Instance.ShowMonthPackageBox(rechareInfo.id, App.game.multiLangMgr.GetText(Int32.Parse(rechareInfo.name)), price, 0, rechareInfo.diamond);
                }
                else
                {
                    RechargeBuyFrame.Instance.ShowMonthPackageBox(rechareInfo.id, App.game.multiLangMgr.GetText(Int32.Parse(rechareInfo.name)), price, FirstRechareMap[rechareInfo.id], rechareInfo.diamond);
                }
            }
        }
        private void privilege(string msg)
        {
            Debuger.Log("privilege" + msg);
            // Closes this frame before sending the privilege card show request.
            Recharge_Close();
            MsgGift.SendPrivilegeCardShow();
        }
        public void Recharge_Close()
        {
            App.game.guiMgr.CloseFrame("Recharge");
            UnRegister();
        }
        private void Recharge_ClickBg(string msg)
        {
            // A background click also closes the menu list through MenuListUIFrame.Instance, which
            // Recharge_Close does not do.
            App.game.guiMgr.CloseFrame("Recharge");
            UnRegister();
            MenuListUIFrame.Instance.CloseUI();
        }
        private void Recharge_law(string msg)
        {
            ProtocolInfoFrame.Register();
            ProtocolInfoFrame.Instance.DisplayBuyInfo();
        }

        /// <summary>
        /// Pads levels below 10 with a zero: 5 gives "vip_05", and 12 gives "vip_12".
        /// </summary>
        private string getVipSpriteName(int vip)
        {
            string iconHeader = "vip_0";
            if (vip < 10)
            {
                return iconHeader + vip;
            }
            else if (vip >= 10)
            {
                return "vip_" + vip;
            }
            return "vip_00";
        }
        public void open()
        {
            // When recharge display is turned off for the user, the frame is neither filled nor
            // shown.
            if (App.game.localUserData.isDisplayRecharge == 0)
            {
                return;
            }
            Recharge.Instance.Clear();
            // Level 0 hides the current VIP badge by scaling it to zero; otherwise every UISprite
            // under it, including inactive ones, gets the level's sprite.
            if (App.game.localUserData.Vip > 0)
            {
                Recharge.Instance.currentV.transform.localScale = UnityEngine.Vector3.one;
                UISprite[] trans = Recharge.Instance.currentV.GetComponentsInChildren<UISprite>(true);
                foreach(UISprite childTran in trans)
                {
                    childTran.spriteName  = getVipSpriteName(App.game.localUserData.Vip);
                }
            }
            else
            {
                Recharge.Instance.currentV.transform.localScale = UnityEngine.Vector3.zero;
            }
            
            // Copies the level into VipMgr, whose CurVipInfo the lookups below read.
            VipMgr.Instance.CurVipInfo.level = App.game.localUserData.Vip;

            //展示当前VIP等级及登入后的提示
            if (App.game.localUserData.Vip + 1 < s_vip_info.GetDataCount())
            {
                // Below the top level, the bar runs from the current exp to the next level's
                // threshold, and the text shows the difference. Example: next value 500 and exp
                // 320 give a bar of 320/500 and 180 still needed.
                s_vip_info.s_vip_info_data curVip = s_vip_info.GetDataById(VipMgr.Instance.CurVipInfo.level + 1);
                if (curVip != null)
                {
                    Recharge.Instance.SetExp(VipMgr.Instance.CurVipInfo.exp, curVip.value);
                    int Differ = curVip.value - VipMgr.Instance.CurVipInfo.exp;
                    Recharge.Instance.needrechargenum.text = App.game.multiLangMgr.GetText(700569, Differ.ToString());
                    Recharge.Instance.nextV.transform.localScale = UnityEngine.Vector3.one;
                    UISprite[] trans = Recharge.Instance.nextV.GetComponentsInChildren<UISprite>(true);
                    foreach (UISprite childTran in trans)
                    {
                        childTran.spriteName = getVipSpriteName(VipMgr.Instance.CurVipInfo.level + 1);
                    }
                }
            }
            else
            {
                // At the top level, the bar is filled with the level's own value, the text
                // receives the VIP level itself, and the next badge is hidden.
                s_vip_info.s_vip_info_data curVip = s_vip_info.GetDataById(VipMgr.Instance.CurVipInfo.level);
                if (curVip != null)
                {
                    Recharge.Instance.SetExp(curVip.value, curVip.value);
                    int Differ = App.game.localUserData.Vip;
                    Recharge.Instance.needrechargenum.text = App.game.multiLangMgr.GetText(700570, Differ.ToString());
                    Recharge.Instance.nextV.transform.localScale = UnityEngine.Vector3.zero;
                }
            }

            // Ids are walked from 1 to the table's count inclusive, so ids outside that range are
            // not listed; missing rows are skipped.
            for (int i = 1; i <= s_recharge_info.GetDataCount(); ++i)
            {
                s_recharge_info.s_recharge_info_data data = s_recharge_info.GetDataById(i);
                if(data == null)
                {
                    continue;
                }
                //仅展示金砖商品
                if(data.type != (int)RechargeType.COIN_PACKAGE)
                {
                    continue;
                }
                // The grid position comes from the id, not from how many items were shown, so a
                // skipped id leaves an empty cell. Example: id 5 gives row 2, col 0, placed at (0,
                // -274).
                int row = (i - 1) / 2;
                int col = (i - 1) % 2;
                LOGOTYPE logotype = LOGOTYPE.NONE;
                string discountNum = string.Empty;
                DESCTYPE descType = DESCTYPE.MONTHCARD;
                int firstRechargeNum = 0;
                int normalRechargeNum = 0;
                if (data.type == (int)RechargeType.COIN_PACKAGE)
                {
                    // No map entry means the first purchase: the double badge and first-purchase
                    // text.
                    if(!FirstRechareMap.ContainsKey(data.id))
                    {
                        logotype = LOGOTYPE.DOUBLE;
                        descType = DESCTYPE.COINPACKAGE_FIRST;
                    }else if(data.extra > 0)    //金砖包
                    {
                        // Turns extra/diamond into a whole number for the discount badge. Example:
                        // extra 30 and diamond 100 give 3.0, formatted as "3.0"; times 10 that is
                        // 30, formatted as "30.0"; removing ".0" leaves "30".
                        float discountCount = (float)data.extra / (float)data.diamond*10;
                        string dis = discountCount.ToString("#.0");
                        discountCount = float.Parse(dis) * 10;
                        dis = discountCount.ToString("#.0");
                        dis = dis.Replace(".0", string.Empty);
                        logotype = LOGOTYPE.DISCOUNT;
                        discountNum =App.game.multiLangMgr.GetText(700701) +"  " +dis+ "  " +App.game.multiLangMgr.GetText(5549);

                        descType = DESCTYPE.COINPACKAGE;
                        firstRechargeNum = data.extra;
                    }
                    else
                    {
                        // A repeat purchase with no extra gets the plain description and no bonus.
                        descType = DESCTYPE.COINPACKAGE;
                        firstRechargeNum = 0;
                    }
                }
                else if (data.type == (int)RechargeType.MONTH_PACKAGE)
                {
                    if (!FirstRechareMap.ContainsKey(data.id)|| FirstRechareMap[data.id] <= 0)
                    {
                        descType = DESCTYPE.MONTHCARD;
                        firstRechargeNum = data.diamond;
                    }
                    else
                    {
                        descType = DESCTYPE.MONTHCARD;
                        firstRechargeNum = FirstRechareMap[data.id];
                        normalRechargeNum = data.diamond;
                    }
                }
                float price = data.cost;
                // The price label uses a platform-specific text id from
                // PlatformDefine.getMultiLangID, with the price as its argument.
                Recharge.Instance.AddItem(data.id, new UnityEngine.Vector3(col * 346, row* (-137), 0), logotype, data.icon, App.game.multiLangMgr.GetText(Int32.Parse(data.name)),App.game.multiLangMgr.GetText(PlatformDefine.getMultiLangID(5551), price.ToString()), discountNum, descType, firstRechargeNum, normalRechargeNum);   
            }
            // The frame is shown only after every item has been added.
            App.game.guiMgr.ShowFrame("Recharge", false);
        }


        /// <summary>
        /// handle the first recharge state
        /// </summary>
        /// <param name="index">the event data from server</param>
        public void HandleFirstRecharge(int index,int leftday)
        {
            Debuger.Log("=="+index.ToString()+"==="+leftday.ToString());
            // Overwrites any earlier value for the same id, so the latest server state wins.
            FirstRechareMap[index] = leftday;
        }

        /// <summary>
        /// 月卡剩余天数
        /// </summary>
        /// <param name="nLeftDay"></param>
        public void HandleMonthCardLeftDay(int nLeftDay)
        {
        }

    }

    /// <summary>
    /// Tab container registered under "WinTap". Tab index 0 is recharge, 1 is the privilege card
    /// and 2 is VIP, matching OnActive and InterChargeToRecharge.
    /// </summary>
    class RechargeTapFrame : GUIFrame
    {
        public static RechargeTapFrame Instance = null;
        public static void Register()
        {
            // An existing WinTap, and the ResourceTask frame with it, is torn down first because
            // this frame reuses the "WinTap" name.
            if (WinTap.Instance != null)
            {
                App.game.guiMgr.UnRegisterFrame("ResourceTask",false);
                App.game.guiMgr.UnRegisterFrame("WinTap", true);
            }
            App.game.guiMgr.RegisterFrame<RechargeTapFrame>("WinTap");
        }

        // unregister the frame
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("WinTap", true);
        }

        // all event registered in this frame
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("WinTap_Close", WinTap_Close);
            App.game.guiMgr.RegisterEvent("WinTap_Privileged", WinTap_Privileged);
            App.game.guiMgr.RegisterEvent("WinTap_Recharge", WinTap_Recharge);
            App.game.guiMgr.RegisterEvent("WinTap_Vip", WinTap_Vip);
            // Closing the frame through its close event runs the same cleanup as the close button.
            App.game.guiMgr.RegisterCloseEvent("WinTap", WinTap_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("WinTap_Close");
            App.game.guiMgr.UnRegisterEvent("WinTap_Privileged");
            App.game.guiMgr.UnRegisterEvent("WinTap_Recharge");
            App.game.guiMgr.UnRegisterEvent("WinTap_Vip");
            App.game.guiMgr.UnRegisterCloseEvent("WinTap");
        }

        public static void Show()
        {
            // With recharge display off, only a tip is shown and the frame is not registered.
            if (App.game.localUserData.isDisplayRecharge == 0)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700327));
                return;
            }
            Register();
            App.game.guiMgr.ShowFrame("WinTap", false);
        }

        //open UI
        public override void Start()
        {
            base.Start();
            Init();

        }

        // called per frame when the UI showed
        public override void Update()
        {
            base.Update();
            return;
        }

        private void WinTap_Close(string msg)
        {
            // Each sub-frame is closed only if it is currently open; then the tab frame itself is
            // closed, and finally the menu hints are refreshed.
            if (App.game.guiMgr.getFrame("Privileged") != null)
            {
                PrivilegedFrame.Instance.Privileged_Close();
            }
            if (App.game.guiMgr.getFrame("Recharge") != null)
            {
                RechargeFrame.Instance.Recharge_Close();
            }
            if (App.game.guiMgr.getFrame("Vip") != null)
            {
                VipFrame.Instance.CloseDialog();
            }

            App.game.guiMgr.CloseFrame("WinTap");
            UnRegister();
            App.game.localUserData.menuMgr.ShowMenuHint();
        }
        public void Release()
        {
            // Lets other code run the full close path without a message.
            WinTap_Close(string.Empty);
        }
        private void WinTap_Privileged(string msg)
        {
            // Switching to the privilege tab closes the recharge and VIP views first, then marks
            // tab 1 active before sending the privilege card show request.
            if (App.game.guiMgr.getFrame("Recharge") != null)
            {
                RechargeFrame.Instance.Recharge_Close();
            }
            if (App.game.guiMgr.getFrame("Vip") != null)
            {
                VipFrame.Instance.CloseDialog();
            }
            WinTap.Instance.OnActive(1);
            MsgGift.SendPrivilegeCardShow();

        }
        private void WinTap_Recharge(string msg)
        {
            if (App.game.guiMgr.getFrame("Privileged") != null)
            {
                PrivilegedFrame.Instance.Privileged_Close();
            }
            if (App.game.guiMgr.getFrame("Vip") != null)
            {
                VipFrame.Instance.CloseDialog();
            }

            WinTap.Instance.OnActive(0);
            RechargeFrame.Register(false);
            // FirstRechareMap must be filled before open(), because open picks each item's badge
            // and bonus from it.
            foreach (int key in MsgPayment.moneyStatus.Keys)
            {
                RechargeFrame.Instance.HandleFirstRecharge(key, MsgPayment.moneyStatus[key]);
            }
            RechargeFrame.Instance.open();
            // Highlights the privilege tab (index 1) when the menu manager has a privilege card
            // hint.
            WinTap.Instance.SetEffect(1, App.game.localUserData.menuMgr.CheckHintByType(profile.HintType.PRIVILEGECARD));
        }
        private void WinTap_Vip(string msg)
        {
            if (App.game.guiMgr.getFrame("Privileged") != null)
            {
                PrivilegedFrame.Instance.Privileged_Close();
            }
            if (App.game.guiMgr.getFrame("Recharge") != null)
            {
                RechargeFrame.Instance.Recharge_Close();
            }
            WinTap.Instance.OnActive(2);
            // bSend is set before the VIP profile and VIP gift requests are sent.
            VipMgr.Instance.bSend = true;
            MsgProfile.FindVip();
            MsgGift.FindGiftVip();
            VipMgr.Instance.InitItemState();
        }

        void Init()
        {
            string[] btnName = null;
            string[] btnLabel = null;
            string[] clickEvent = null;
            string[] popEmoji = null;
            string[] btnLockLevel = null;       // 领取等级

            // These parallel arrays are indexed together by tab position, so each must have as
            // many entries as btnName.
            btnName = new string[] { "tapRecharge", "tapPrivileged" };
            btnLabel = new string[] { "privileged_buy", "700568" };
            clickEvent = new string[] { "WinTap_Recharge", "WinTap_Privileged" };
            popEmoji = new string[] { "left_tab_icon_cz", "left_tab_icon_tq" };
            btnLockLevel = new string[] { string.Empty, string.Empty};

            int btnNums = btnName.Length;
            //创建目录
            WinTap.Instance.CreateItem(btnNums);

            UIWinTapItem wt = null;
            string label = string.Empty;
            int lockLevel = 0;
            for (int i = 0; i < btnNums; i++)
            {
                wt = WinTap.Instance.GetTapItem(i);
                wt.name = btnName[i];
                label = App.game.multiLangMgr.GetText(btnLabel[i]);
                // An empty lock key gives lock level 0; otherwise the key is looked up in SysDef
                // and parsed as a level. With both keys empty here, both tabs are unlocked for any
                // level of 0 or more.
                if (!string.IsNullOrEmpty(btnLockLevel[i]))
                {
                    lockLevel = int.Parse(SysDef.GetConfig(btnLockLevel[i]));
                }
                else
                {
                    lockLevel = 0;
                }
                // A locked tab shows the unlock text and an empty label.
                if (lockLevel > App.game.localUserData.Level)
                {
                    string lockLabel = App.game.multiLangMgr.GetText("level_open_lock", lockLevel.ToString());
                    WinTap.Instance.SetLock(i,true, lockLabel);
                    label = string.Empty;
                }
                else
                {
                    WinTap.Instance.SetLock(i, false, string.Empty);
                }

                WinTap.Instance.SetTapItemInfo(i, clickEvent[i], label, popEmoji[i], lockLevel);
                WinTap.Instance.SetEffect(i, false);
            }

            // Selects the recharge tab by default once the tabs exist.
            if (btnNums > 0)
            {
                WinTap_Recharge(string.Empty);
            }
        }

        public void InterChargeToRecharge(int index)
        {
            // Indexes other than 0, 1 and 2 do nothing.
            switch (index)
            {
                case 0:
                    {
                        WinTap_Recharge(string.Empty);
                    }
                    break;
                case 1:
                    {
                        WinTap_Privileged(string.Empty);
                    }
                    break;
                case 2:
                    {
                        WinTap_Vip(string.Empty);
                    }
                    break;
            }
        }
    }
}
