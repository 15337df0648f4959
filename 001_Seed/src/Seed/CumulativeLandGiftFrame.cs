/*
 * Hosts the cumulative login-gift window. It binds the window's button events, forwards claims,
 * tab picks and recharge requests to message senders, and shows item tooltips positioned on the
 * matching free or VIP gift slot. It also subscribes to payment sync, so each sync sends the gift
 * info request again. Gift state lives in CumulativeLandGiftMgr.Instance: closing the window reads
 * it to set the loginReward menu badge, and unbinding the events ends by calling the manager's
 * destroy method.
 */
using System;
using UnityEngine;

using Boomlagoon.JSON;

namespace Seed
{
    class CumulativeLandGiftFrame : GUIFrame
    {
        public static CumulativeLandGiftFrame Instance = null;


        #region 初始化设置
        //virtual 虚函数
        //abstract 纯虚函数
        //override 重写方法
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<CumulativeLandGiftFrame>("CumulativeLandGift");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("CumulativeLandGift");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("CumulativeLandGift_ClickBg", this.CumulativeLandGift_ClickBg);
            App.game.guiMgr.RegisterEvent("clg_close", this.clg_close);
            App.game.guiMgr.RegisterEvent("clg_Receive", this.clg_Receive);
            App.game.guiMgr.RegisterEvent("clg_ClickTag", this.clg_ClickTag);
            App.game.guiMgr.RegisterEvent("clg_Tooltips", this.clg_Tooltips);
            App.game.guiMgr.RegisterEvent("clg_Recharge", this.clg_Recharge);
            App.game.guiMgr.RegisterCloseEvent("CumulativeLandGift", this.clg_close);
			// Subscribed here and released in UnRegisteEvents, so payment syncs call UpdateUI only
			// while the frame's events are bound.
			MsgPayment.RegisterSyncLab(UpdateUI);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("CumulativeLandGift_ClickBg");
            App.game.guiMgr.UnRegisterEvent("clg_close");
            App.game.guiMgr.UnRegisterEvent("clg_Receive");
            App.game.guiMgr.UnRegisterEvent("clg_ClickTag");
            App.game.guiMgr.UnRegisterEvent("clg_Tooltips");
            App.game.guiMgr.UnRegisterEvent("clg_Recharge");
            App.game.guiMgr.UnRegisterCloseEvent("CumulativeLandGift");
			MsgPayment.UnRegisterSyncLab(UpdateUI);
			// Runs after every GUI event and the sync callback have been unbound.
			CumulativeLandGiftMgr.DestoryCumulativeLandGiftMgr();
        }

        #endregion

        #region unity3d loop funcs
        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();

        }
        #endregion

        #region 业务逻辑

        private void CloseDialog()
        {
            // Badge rule: all gifts claimed removes the loginReward menu entry; otherwise its
            // count is 1 if something can be claimed now and 0 if not.
            if (CumulativeLandGiftMgr.Instance.AllReceived())
            {
                App.game.localUserData.menuMgr.RemoveMenuList("loginReward");
            }
            else if (CumulativeLandGiftMgr.Instance.HaveCanReceived())
            {
                App.game.localUserData.menuMgr.SetMenuInfoNum("loginReward", 1);
            }
            else
            {
                App.game.localUserData.menuMgr.SetMenuInfoNum("loginReward", 0);
            }
            App.game.guiMgr.CloseFrame("CumulativeLandGift");
            UnRegister();
        }

        private void CumulativeLandGift_ClickBg(string msg)
        {
            CloseDialog();
        }

        private void clg_close(string msg)
        {
            Debuger.Log("close");
            CloseDialog();
        }
        private void clg_Receive(string msg)
        {
            // msg is parsed as a bool and sent with the current gift id; bool.Parse throws on any
            // text other than true or false.
            MsgGift.SendReceive(CumulativeLandGiftMgr.Instance.curClgID, bool.Parse(msg));
        }

        private void clg_ClickTag(string msg)
        {
            // msg carries the tab index as text.
            int index = int.Parse(msg);
            CumulativeLandGiftMgr.Instance.SelectTag(index);
        }
        /// <summary>
        /// msg is comma-separated: field 0 is the item id, 1 the slot index, 3 true for the free
        /// row or false for the VIP row, 4 the count; field 2 is not read. The sample gives item
        /// 6009 in free slot 0 with count 1.
        /// </summary>
        private void clg_Tooltips(string msg)//6009,0,#d103ff,false,1
        {
            int itemId = int.Parse(msg.Split(',')[0]);
            int count = int.Parse(msg.Split(',')[4]);
            // Item id 0 shows no tooltip.
            if (itemId != 0)
            {
                if (bool.Parse(msg.Split(',')[3]))
                {
                    ToolTipsMgr.Instance.CreateItemTips(itemId, CumulativeLandGift.Instance.freeGift[int.Parse(msg.Split(',')[1])].transform.position, count);
                }
                else
                {
                    ToolTipsMgr.Instance.CreateItemTips(itemId, CumulativeLandGift.Instance.vipGift[int.Parse(msg.Split(',')[1])].transform.position, count);
                }
                
            }
        }
        private void clg_Recharge(string msg)
        {
            MsgPayment.RequestFirstRechargeList();
        }
        #endregion
		
		/// <summary>
		/// Payment sync callback; it asks the server for the gift info again.
		/// </summary>
		private void UpdateUI()
		{
			MsgGift.SendFindInfo();;
		}
    }
}
