/*
 * Drives the purchase screen for three privilege cards. RegisterEvents binds the UI events, sets
 * Instance and registers a PAY callback with PlatformHelper. Init fills the prices for ids 1 to 3
 * and selects card 2. ClickTitleIcon renders a card from privilegedInfoList, which holds the cards
 * already owned. A purchase runs from Privileged_Buy, which stores buyType, to the confirm hint
 * and then Privileged_Hint_Buy. On the App Store this pays at once. Otherwise it requests a server
 * order, whose reply goes to HandleCreateOrder. The pay callback starts a connecting indicator,
 * which Update ends after three seconds, and ResponsePrivilegeCardBuy records a confirmed card.
 */
using System;
using System.Collections.Generic;
using Boomlagoon.JSON;

namespace Seed
{
    class PrivilegedFrame : GUIFrame
    {
        public PrivilegedFrame()
        {
            
        }

        public static PrivilegedFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PrivilegedFrame>("Privileged");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Privileged", false);
        }

        /// <summary>
        /// UI框架事件绑定
        /// </summary>
        public override void RegisterEvents()
        {
            Instance = this;

            App.game.guiMgr.RegisterEvent("Privileged_Buy",Privileged_Buy);
            App.game.guiMgr.RegisterEvent("Privileged_Btn",Privileged_Btn);
            App.game.guiMgr.RegisterEvent("Privileged_Take",Privileged_Take);
            App.game.guiMgr.RegisterEvent("Privileged_Hint_Close",Privileged_Hint_Close);
            App.game.guiMgr.RegisterEvent("Privileged_Hint_Buy",Privileged_Hint_Buy);
            App.game.guiMgr.RegisterEvent("Privileged_Close ",Privileged_Close);
            App.game.guiMgr.RegisterCloseEvent("Privileged", Privileged_Hint_Close);
            PlatformHelper.RegisterFunc(PLATFORM_CALLBACK_FUN.PAY, PlatformRechargeCallBack);
        }

        /// <summary>
        /// One owned card: id matches s_privileged_info, time is the day count shown as remaining,
        /// and isTaken is passed on to ShowBuyInfo.
        /// </summary>
        public struct PrivilegedInfoS
        {
            public int id;
            public int time;
            public bool isTaken;
        }

        /// <summary>
        /// UI框架事件解除绑定
        /// </summary>
        public override void UnRegisteEvents()
        {
            // The owned-card list is emptied on unregister, so it must be filled again before the
            // next ClickTitleIcon shows ownership.
            privilegedInfoList.Clear();
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Privileged_Buy");
            App.game.guiMgr.UnRegisterEvent("Privileged_Btn");
            App.game.guiMgr.UnRegisterEvent("Privileged_Take");
            App.game.guiMgr.UnRegisterEvent("Privileged_Hint_Close");
            App.game.guiMgr.UnRegisterEvent("Privileged_Hint_Buy");
            App.game.guiMgr.UnRegisterEvent("Privileged_Close ");
            App.game.guiMgr.UnRegisterCloseEvent("Privileged");
        }

        /// <summary>
        /// 框架开始
        /// </summary>
        public override void Start()
        {
            base.Start();
        }

        /// <summary>
        /// 每帧更新
        /// </summary>
        public override void Update()
        {
            base.Update();
            // StartConnectTime of 0 means no wait is pending. DateTime ticks are 100 ns each, so
            // 30,000,000 ticks is 3 seconds, after which the indicator is ended and the timer
            // reset.
            if (StartConnectTime != 0)
            {
                if (DateTime.Now.Ticks - StartConnectTime > 30000000L)
                {
                    ConnectingFrame.EndConnect();
                    StartConnectTime = 0;
                }
            }
        }

        /// <summary>
        /// Static, so the timer value outlives the frame instance; only Update clears it back to 0.
        /// </summary>
        public static long StartConnectTime = 0;//连接开始时间

        #region 接口
        public void PlatformRechargeCallBack(JSONObject obj)
        {
            // Callbacks that arrive while no frame is registered are ignored.
            if (Instance == null)
                return;
			ConnectingFrame.StartConnect(string.Empty);
            StartConnectTime = DateTime. Now.Ticks;
        }

        #endregion

        public List<PrivilegedInfoS> privilegedInfoList = new List<PrivilegedInfoS>();

        #region UI事件

   
        public void Privileged_Close()
        {
            App.game.guiMgr.CloseFrame("Privileged");
            UnRegister();
        }

        /// <summary>
        /// Card id chosen for purchase. Privileged_Hint_Win, Privileged_Hint_Buy and
        /// HandleCreateOrder all read it, so it must stay unchanged until the order reply arrives.
        /// </summary>
        int buyType = 0;
        //点击购买一周卡，半月卡，永久卡
        void Privileged_Buy(string msg)
        {
            // The button index is zero-based and card ids start at 1, so message "0" selects card
            // 1.
            buyType = Int32.Parse(msg)+1;
            Privileged_Hint_Win(); 
        }

        //点击头部按钮的回调
        void Privileged_Btn(string msg)
        {
            // Same index-to-id mapping as Privileged_Buy.
            int type = Int32.Parse(msg)+1;
            ClickTitleIcon(type);
        }
        
        //领取特权卡每天钻石
        void Privileged_Take(string msg)
        {
            // Unlike the buy and title handlers, the message value is sent as the card type with
            // no offset.
            int type = Int32.Parse(msg);
            MsgGift.SendPrivilegeCardRecive(type);
        }


        //显示确认购买页
        void Privileged_Hint_Win()
        {
            s_privileged_info.s_privileged_info_data spInfoData = s_privileged_info.GetDataById(buyType);
            // Without a recharge entry for the card, no confirmation text is set.
            var srchInfo = s_recharge_info.GetDataById(spInfoData.buyid);
            if (srchInfo == null)
            {
                return;
            }
            Privileged.Instance.SetHint(false);
            // App Store builds show cost1 and other platforms show cost; Init uses the same split.
            if (PlatformDefine.isAppStore)
            {
                Privileged.Instance.SetHintInfo(App.game.multiLangMgr.GetText("privileged_buy_for_day", new string[] { CommonTools.GetPrivilegedText(buyType), spInfoData.time.ToString() }),
                                               App.game.multiLangMgr.GetText(PlatformDefine.getMultiLangID(700593),new string[]{srchInfo.cost1.ToString()}));
            }
            else
            {
                Privileged.Instance.SetHintInfo(App.game.multiLangMgr.GetText("privileged_buy_for_day", new string[] { CommonTools.GetPrivilegedText(buyType), spInfoData.time.ToString() }),
                                               App.game.multiLangMgr.GetText(PlatformDefine.getMultiLangID(700593),new string[]{srchInfo.cost.ToString()}));
            }
        }
        /// <summary>
        /// Every close path passes through here: it calls SetHint(true) and releases the recharge
        /// tap frame when one exists.
        /// </summary>
        void Privileged_Hint_Close(string msg)
        {
            Privileged.Instance.SetHint(true);
            if (RechargeTapFrame.Instance != null)
                RechargeTapFrame.Instance.Release();
        }

        void Privileged_Hint_Buy(string msg)
        {
            s_privileged_info.s_privileged_info_data spInfoData = s_privileged_info.GetDataById(buyType);
            if (spInfoData == null)
                return;
            // App Store purchases pay at once, passing the bundle id where an order id goes, and
            // close the hint immediately. Other platforms leave the hint open until
            // HandleCreateOrder runs with the server's order.
            if (PlatformDefine.isAppStore)
            {
                var srchInfo = s_recharge_info.GetDataById(spInfoData.buyid);
                if (srchInfo != null)
                {
                    PlatformHelper.PayByRechargeInfo(srchInfo.bundleid, srchInfo, 0, null);
                }
                Privileged_Hint_Close(string.Empty);
            }
            else
            {
                MsgPayment.RequestCreateOrder(spInfoData.buyid);
            }
           
        }

        //点击购买特权卡，关闭按钮
        void Privileged_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("Privileged");
            App.game.guiMgr.UnRegisterFrame("Privileged", false);
        }

        /// <summary>
        /// Runs after a server order is created for buyType. The hint is closed even when the card
        /// or recharge lookup fails.
        /// </summary>
        public void HandleCreateOrder(string orderid,int vcamount=0,string sign=null)
        {
            s_privileged_info.s_privileged_info_data spInfoData = s_privileged_info.GetDataById(buyType);
            if (spInfoData != null)
            {
                var srchInfo = s_recharge_info.GetDataById(spInfoData.buyid);
                if (srchInfo != null)
                {
                    PlatformHelper.PayByRechargeInfo(orderid, srchInfo, vcamount, sign);
                }
            }
            Privileged_Hint_Close(string.Empty);
        }
        #endregion

        
        //初始化按钮价格
        public void Init()
        {
            s_privileged_info.s_privileged_info_data spInfoData = null;
            s_recharge_info.s_recharge_info_data srchInfoData = null;
            string costMoney = string.Empty;
            // Ids 1 to 3 inclusive fill price buttons 1 to 3, taking the cost field by platform.
            for (int i = 1; i < 4; i++)
            {
                spInfoData = s_privileged_info.GetDataById(i);
                srchInfoData = s_recharge_info.GetDataById(spInfoData.buyid);
                if (PlatformDefine.isAppStore)
                {
                    costMoney = App.game.multiLangMgr.GetText(PlatformDefine.getMultiLangID(700595), new string[] { srchInfoData.cost1.ToString() });
                }
                else
                {
                    costMoney = App.game.multiLangMgr.GetText(PlatformDefine.getMultiLangID(700595), new string[] { srchInfoData.cost.ToString() });
                }
                Privileged.Instance.SetCostMoney(i, costMoney);
            }
            // The screen opens on card 2 with the confirmation hint in its closed state.
            ClickTitleIcon(2);
            Privileged.Instance.SetHint(true);
        }

        //显示第几个按钮
        void ClickTitleIcon(int type)
        {
            // A card missing from the owned list keeps these defaults: buy enabled, 0 days and
            // isTaken true. The first entry with a matching id decides the values.
            int num = privilegedInfoList.Count;
            bool enableBuyBtn=true;//激活购买按钮
            bool isTaken = true;//已经领取

            int buyTime=0;
            for (int i = 0; i < num; i++)
            {
                if (privilegedInfoList[i].id == type)
                {
                    buyTime = privilegedInfoList[i].time;
                    isTaken = privilegedInfoList[i].isTaken;
                    enableBuyBtn = false;
                    break;
                }
            }
            s_privileged_info.s_privileged_info_data spInfoData = s_privileged_info.GetDataById(type);
            string remainDay = App.game.multiLangMgr.GetText("privileged_card_remain_day", new string[] { buyTime.ToString() });
            string nameText = App.game.multiLangMgr.GetText(spInfoData.text_top);
            string buyBtnTxt = App.game.multiLangMgr.GetText(PlatformDefine.getMultiLangID(5015));
            string buyBtnSprite="btn_03_cool";
            Privileged.Instance.ShowBuyInfo(type, remainDay, enableBuyBtn, nameText, isTaken, buyBtnTxt, buyBtnSprite);
            // 设置每个描述
            string[] splitText = spInfoData.text.Split(new char[] { ',' });
            num = splitText.Length;
            Privileged.Instance.CreateDesc(num);
            for (int i = 0; i < num; i++)
            {
                Privileged.Instance.SetDescInfo(i, App.game.multiLangMgr.GetText(Int32.Parse(splitText[i])));
            }         

        }

        //响应服务端购买特权卡
        public void ResponsePrivilegeCardBuy(int cardId,int day)
        {
            // A confirmed card is appended as taken, its buy button is disabled with empty button
            // text and sprite, and a tip naming the card and its days is shown.
            PrivilegedInfoS pis=new PrivilegedInfoS();
            pis.id=cardId;
            pis.time=day;
            pis.isTaken=true;
            Instance.privilegedInfoList.Add(pis);
            bool enableBuyBtn=false;//激活购买按钮
            bool isTaken = true;//已经领取
            int buyTime=day;
            s_privileged_info.s_privileged_info_data spInfoData = s_privileged_info.GetDataById(cardId);
            string remainDay = App.game.multiLangMgr.GetText("privileged_card_remain_day", new string[] { buyTime.ToString() });
            string nameText = App.game.multiLangMgr.GetText(spInfoData.text_top);
            Privileged.Instance.ShowBuyInfo(cardId, remainDay, enableBuyBtn, nameText, isTaken, string.Empty, string.Empty);
            string hint = App.game.multiLangMgr.GetText("hint_privileged_get", new string[] { CommonTools.GetPrivilegedText(cardId), day.ToString() });
            ObtainTipsFrame.AddStringTip(hint);
            Privileged.Instance.SetHint(true);
        }
    }
}
