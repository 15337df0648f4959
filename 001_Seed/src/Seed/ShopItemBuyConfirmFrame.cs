/*
 * Runs the buy-confirmation dialog that the shop opens for items without a direct-purchase
 * restrict type. setItemInfo must be called after the frame is shown: it stores the item id and
 * passes the item's UI info to the ShopItemBuyConfirm view. The confirm button then pays for that
 * stored id with the count the view reports, and closing unregisters the frame type.
 */
using UnityEngine;

namespace Seed
{
    class ShopItemBuyConfirmFrame : GUIFrame
    {
        /// <summary>
        /// 注册界面
        /// </summary>
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<ShopItemBuyConfirmFrame>("ShopItemBuyConfirm");
        }

        /// <summary>
        /// 注销界面
        /// </summary>
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("ShopItemBuyConfirm");
        }

        /// <summary>
        /// 注册事件
        /// </summary>
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("shop_itemBuyConfim", new GUIMgr.ButtonEvent(shop_itemBuyConfim));
            App.game.guiMgr.RegisterEvent("shop_confirmUIClose", new GUIMgr.ButtonEvent(shop_confirmUIClose));
            App.game.guiMgr.RegisterCloseEvent("ShopItemBuyConfirm", new GUIMgr.ButtonEvent(shop_confirmUIClose));
        }
        /// <summary>
        /// 注销事件
        /// </summary>
        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("shop_itemBuyConfim");
            App.game.guiMgr.UnRegisterEvent("shop_confirmUIClose");
            App.game.guiMgr.UnRegisterCloseEvent("ShopItemBuyConfirm");
        }

        #region 事件随影
        void shop_itemBuyConfim(string msg)
        {
            // Pays for the id stored by setItemInfo with the quantity currently picked in the
            // view. This handler does not close the dialog.
            ShopMgr.Instance.PayAllItem(itemID, ShopItemBuyConfirm.Instance.getItemCount());
        }
        void shop_confirmUIClose(string msg)
        {
            closeFrame();
        }

        public void closeFrame()
        {
            // Closes the frame and then unregisters the "ShopItemBuyConfirm" type, so ShopFrame
            // registers it again before each showing.
            App.game.guiMgr.CloseFrame("ShopItemBuyConfirm");
            UnRegister();
        }
        #endregion

        #region 逻辑接口
        public void setItemInfo(int id)
        {
            // The id is stored before the lookup, so a later confirm uses it even if no UI info is
            // found.
            itemID = id;
            ShopMgr.ShopItemData itemDate = ShopMgr.Instance.GetItemData(id);
            ShopUIInfo.ItemUIInfo uiInfo = ShopMgr.Instance.GetItemUIInfo(itemDate);
            // The view is only filled in when GetItemUIInfo returns UI info. Without it the dialog
            // keeps whatever it showed before.
            if (uiInfo != null)
            {
                ShopItemBuyConfirm.Instance.setItemInfo(uiInfo, id);
            }
        }
        #endregion


        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }
        #region 成员变量
        #region 实例
        /// <summary>
        /// 当前显示界面实例
        /// </summary>
        public static ShopItemBuyConfirmFrame Instance;
        #endregion
        /// <summary>
        /// The item being confirmed. It is 0 until setItemInfo runs.
        /// </summary>
        int itemID;
        #endregion
    }
}
