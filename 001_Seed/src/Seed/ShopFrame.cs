/*
 * Runs the shop window: it wires its button events and resource-change callbacks into the shared
 * GUI manager, turns clicks into buy, tab-switch and tooltip requests, and keeps the shown
 * resource counts current. Register/UnRegister add and remove the "Shop" frame type, and the GUI
 * manager calls RegisterEvents and UnRegisteEvents to attach and detach the handlers. Buying
 * either pays at once or opens ShopItemBuyConfirmFrame, depending on the item's restrictType.
 * Closing both closes the frame and unregisters its type, so the next opening must call Register
 * again.
 */
using System;
using UnityEngine;

namespace Seed
{
    class ShopFrame : GUIFrame
    {
        /// <summary>
        /// 注册界面
        /// </summary>
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<ShopFrame>("Shop");
        }

        /// <summary>
        /// 注销界面
        /// </summary>
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Shop");
        }

        /// <summary>
        /// 注册事件
        /// </summary>
        public override void RegisterEvents()
        {
            // Instance is set first so other code can reach this frame. After that the button
            // handlers are attached by event name, along with the currency and bag callbacks and
            // the two completion callbacks that the Shop view raises.
            Instance = this;
            App.game.guiMgr.RegisterEvent("Shop_ClickBg", new GUIMgr.ButtonEvent(Shop_ClickBg));
            App.game.guiMgr.RegisterEvent("shop_close", new GUIMgr.ButtonEvent(shop_close));
            App.game.guiMgr.RegisterEvent("shop_buy", new GUIMgr.ButtonEvent(shop_buy));
            App.game.guiMgr.RegisterEvent("shop_tag", new GUIMgr.ButtonEvent(shop_tag));
            App.game.guiMgr.RegisterEvent("shop_tooltips", new GUIMgr.ButtonEvent(shop_tooltips));
            App.game.guiMgr.RegisterEvent("SetShopItemEnd", new GUIMgr.ButtonEvent(SetShopItemEnd));
            App.game.guiMgr.RegisterEvent("TagInitEnd", new GUIMgr.ButtonEvent(TagInitEnd));
            App.game.guiMgr.RegisterCloseEvent("Shop", new GUIMgr.ButtonEvent(shop_close));
            // Currency syncs and bag item changes both end in Shop.Instance.UpdateResUI, so the
            // resource labels follow server updates while the window is open.
            App.game.localUserData.RegisterSyncLab(new LocalUserData.SyncLab(UpdateResLab));
            BagMgr.Instance.RegisterUpdateItem(new BagMgr.UpdateItemFun(UpdateResItemLab));
            // The Shop view's "list built" and "tabs built" callbacks are sent back through the
            // GUI manager as the SetShopItemEnd and TagInitEnd events; see InitItemEnd and
            // InitTagEnd.
            Shop.Instance.objCot.setShopItemEnd = new ShopObjsController.SetShopItemEnd(InitItemEnd);
            Shop.Instance.tagInitEnd = new Shop.TagInitEnd(InitTagEnd);
        }

        /// <summary>
        /// 注销事件
        /// </summary>
        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Shop_ClickBg");
            App.game.guiMgr.UnRegisterEvent("shop_close");
            App.game.guiMgr.UnRegisterEvent("shop_buy");
            App.game.guiMgr.UnRegisterEvent("shop_tag");
            App.game.guiMgr.UnRegisterEvent("shop_tooltips");
            App.game.guiMgr.UnRegisterEvent("SetShopItemEnd");
            App.game.guiMgr.UnRegisterEvent("TagInitEnd");
            App.game.guiMgr.UnRegisterCloseEvent("Shop");
            // A new delegate over the same instance method compares equal to the one made in
            // RegisterEvents, so this unregister call can match the earlier registration.
            App.game.localUserData.UnRegisterSyncLab(new LocalUserData.SyncLab(UpdateResLab));
            BagMgr.Instance.UnRegisterUpdateItem(new BagMgr.UpdateItemFun(UpdateResItemLab));
            // Teardown also destroys the ShopMgr and clears the Shop view callbacks, so a later
            // opening starts with a new manager and new bindings.
            ShopMgr.DestoryShopMgr();
            Shop.Instance.objCot.setShopItemEnd = null;
            Shop.Instance.tagInitEnd = null;
        }
        void CloseDialog()
        {
            // The frame is closed first and its type then unregistered. Both the close button and
            // a background click end up here.
            App.game.guiMgr.CloseFrame("Shop");
            UnRegister();
        }

        public override void Start()
        {
            base.Start();
            // Every time the store opens, a "Store Open" placement event goes to PlatformHelper.
            PlatformHelper.SendTJPlacement("Store Open");
        }

        public override void Update()
        {
            base.Update();
        }
        #region 实例
        /// <summary>
        /// 商城界面实例
        /// </summary>
        public static ShopFrame Instance = null;
        #endregion


        #region 事件响应

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="msg"></param>
        void shop_close(string msg)
        {
            CloseDialog();
            Debuger.Log("shop_close");
        }
        void Shop_ClickBg(string msg)
        {
            CloseDialog();
        }
        /// <summary>
        /// 购买
        /// </summary>
        /// <param name="msg"></param>
        void shop_buy(string msg)
        {
            // The message holds the item id as a decimal string. Nothing is bought when isVipLimit
            // returns false for that id.
            if (ShopMgr.Instance.isVipLimit(int.Parse(msg)) == false)
                return;
            int id = int.Parse(msg);
            ShopMgr.ShopItemData itemData = ShopMgr.Instance.GetItemData(id);
			// A restrictType of 1, 2 or 3 pays straight away through PayItem. Any other value, 0
			// included, opens the confirm dialog, where the player picks a count.
			if (itemData.restrictType == 1 || itemData.restrictType == 2 || itemData.restrictType == 3)
			{
				// 直接购买 
				ShopMgr.Instance.PayItem(id);
			}
			else
			{
				//弹窗提示购买
				ShopItemBuyConfirmFrame.Register();
				App.game.guiMgr.ShowFrame("ShopItemBuyConfirm");
				// setItemInfo is reached through the dialog's static Instance, which its
				// RegisterEvents sets, so this call comes after Register and ShowFrame.
				ShopItemBuyConfirmFrame.Instance.setItemInfo(id);
           }
        }
        /// <summary>
        /// 切换
        /// </summary>
        /// <param name="msg"></param>
        void shop_tag(string msg)
        {
            // The message is the tab's type id, and the item list for that type is requested from
            // the server.
            MsgShop.SendFindByType(int.Parse(msg));
        }
        void UpdateResLab(profile.Sync.SyncType type, int item)
        {
            // The sync type becomes a numeric resource type. The current amount is read from
            // ShopMgr and the matching label is updated.
            int resType = GetResTypeId(type);
            int value = ShopMgr.Instance.GetResNum(resType, item);
            Shop.Instance.UpdateResUI(value, resType, item);
        }
        void UpdateResItemLab(int itemId,int num,int addNum,bool bHide)
        {
            // Bag changes always use resource type 5 with the item id and its new total. addNum
            // and bHide are ignored.
            Shop.Instance.UpdateResUI(num, 5, itemId);
        }
        int GetResTypeId(profile.Sync.SyncType type)
        {
            // Maps a sync type to the resource type id used by ShopMgr and the Shop view. For
            // example, Gold returns 2 and RedDiamond returns 4, and any type not listed returns 0.
            switch (type)
            {
                case profile.Sync.SyncType.Gold:
                    return 2;
                case profile.Sync.SyncType.BlueDiamond:
                    return 3;
                case profile.Sync.SyncType.Essence:
                    return 7;
                case profile.Sync.SyncType.Denounce:
                    return 8;
                case profile.Sync.SyncType.PetSoul:
                    return 9;
                case profile.Sync.SyncType.WordsSoul:
                    return 11;
                case profile.Sync.SyncType.Spar:
                    return 16;
                case profile.Sync.SyncType.Resource:
                    return 17;
                case profile.Sync.SyncType.RedDiamond:
                    return 4;
                default:
                    return 0;
            }
        }
        void shop_tooltips(string msg)
        {
            // The message is "itemId,index". The index selects a slot in shopPage.items whose icon
            // position anchors the tip, so "1001,3" shows item 1001 at items[3]. A message with no
            // comma throws when split[1] is read.
            string[] split = msg.Split(new char[] { ',' });
            int itemId = int.Parse(split[0]);
            int itemType = int.Parse(split[1]);
            ToolTipsMgr.Instance.CreateItemTips(itemId, Shop.Instance.objCot.shopPage.items[itemType].itemIcon.transform.position, 5);
        }
        /// <summary>
        /// 物品列表UI初始化成功
        /// </summary>
        void InitItemEnd()
        {
            // Relays the view's callback as a GUI event so that the list-built signal goes through
            // the same event system as the buttons.
            App.game.guiMgr.sendEvnet("SetShopItemEnd", string.Empty);
        }
        void SetShopItemEnd(string msg)
        {

        }
        /// <summary>
        /// 商店标签栏初始化完成
        /// </summary>
        void InitTagEnd()
        {
            App.game.guiMgr.sendEvnet("TagInitEnd", string.Empty);
        }
        void TagInitEnd(string msg)
        {

        }
        #endregion
    }
}
