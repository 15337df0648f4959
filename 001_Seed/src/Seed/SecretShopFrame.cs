/*
 * Connects the secret shop screen to the player's data and the shop requests. Register adds the
 * frame under "SecretShop". RegisterEvents sets Instance, binds the click and close events,
 * subscribes to resource syncs and hooks the shop's item-end callback. Init turns the server's
 * shop list into UI entries and stores each entry's discounted price by shop id in itemValueD.
 * SecretShop_buy checks that stored price against the blue-diamond balance before it sends a
 * purchase. UnRegisteEvents clears the price map and removes each binding it added.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
namespace Seed
{
    class SecretShopFrame : GUIFrame
    {
        public static SecretShopFrame Instance = null; //单例

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<SecretShopFrame>("SecretShop");
        }
    
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("SecretShop");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("SecretShop_Close", SecretShop_Close);
            App.game.guiMgr.RegisterEvent("SecretShop_buy", SecretShop_buy);
            App.game.guiMgr.RegisterEvent("SecretShop_tooltips", SecretShop_tooltips);
            App.game.guiMgr.RegisterEvent("SetShopItemEnd", SetShopItemEnd);
            App.game.guiMgr.RegisterCloseEvent("SecretShop", SecretShop_Close);

            App.game.localUserData.RegisterSyncLab(UpdateResLab);

            // Routes the shop content's "items finished" callback through InitItemEnd, so it
            // arrives as a GUI event. SecretShop.Instance must already exist when events are
            // registered.
            SecretShop.Instance.objCot.setShopItemEnd = InitItemEnd;
        }        

        public override void UnRegisteEvents()
        {
            // Init fills this map with Dictionary.Add, which throws on a repeated key. Clearing it
            // here lets a reopened frame be initialised again with the same shop ids.
            itemValueD.Clear();
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("SecretShop_Close");
            App.game.guiMgr.UnRegisterEvent("SecretShop_buy");
            App.game.guiMgr.UnRegisterEvent("SecretShop_tooltips");
            App.game.guiMgr.UnRegisterEvent("SetShopItemEnd");
            App.game.guiMgr.UnRegisterCloseEvent("SecretShop");

            App.game.localUserData.UnRegisterSyncLab(UpdateResLab);

            SecretShop.Instance.objCot.setShopItemEnd = null;
        }

        private void SecretShop_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("SecretShop");
            UnRegister();
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }

        #region 神秘商店

        /// <summary>
        /// Maps shop id to the discounted price computed in Init. Only ids present here can be
        /// bought.
        /// </summary>
        private Dictionary<int, int> itemValueD = new Dictionary<int, int>();
        private void SecretShop_buy(string msg)
        {
            // msg carries the shop id as a decimal string, and int.Parse throws if it is not
            // numeric. An id that Init never stored is ignored with no tip.
            int index = int.Parse(msg);
            if (itemValueD.ContainsKey(index))
            {
                // A price equal to the current balance is allowed.
                if (itemValueD[index] <= App.game.localUserData.Diaminds_Blue)
                {
                    MsgShop.SendKakaoStoreBuy(index);
                }
                else
                {
                    string txt = App.game.multiLangMgr.GetText("hint_noenough_coin");
                    ObtainTipsFrame.AddStringTip(txt);
                }
            }
        }
        /// <summary>
        /// Called for every resource sync, but only blue-diamond changes refresh the label. The
        /// item argument is not read.
        /// </summary>
        private void UpdateResLab(profile.Sync.SyncType type, int item)
        {
            if (type == profile.Sync.SyncType.BlueDiamond)
            {
                SecretShop.Instance.diamondText.text = App.game.localUserData.Diaminds_Blue.ToString();
            }
        }

        private void SecretShop_tooltips(string msg)
        {
            // msg has the form "showId,itemIndex,itemType", and fewer than three parts throws. The
            // index selects the shop page entry whose icon position anchors the tooltip.
            string[] array = msg.Split(',');
            int show_id = int.Parse(array[0]);
            int objIndex = int.Parse(array[1]);
            int objType = int.Parse(array[2]);
            Vector3 pos = SecretShop.Instance.objCot.shopPage.items[objIndex].itemIcon.transform.position;
            ToolTipsMgr.Instance.CreateItemTips(show_id, pos, objType);

        }

        private void InitItemEnd()
        {
            // Relays the callback as the "SetShopItemEnd" GUI event instead of handling it here.
            App.game.guiMgr.sendEvnet("SetShopItemEnd", string.Empty);
        }

        private void SetShopItemEnd(string msg)
        {

        }

        public void Init(List<shop.KakaoStoreListResponse.ShopInfo> itemDataList)
        {
            List<ShopUIInfo.ItemUIInfo> showItemList = new List<ShopUIInfo.ItemUIInfo>();

            int numb = itemDataList.Count;
            int itemID = 0;
            int tmpType = 0;
            for (int i = 0; i < numb; i++)
            {
                ShopUIInfo.ItemUIInfo tmpItem = new ShopUIInfo.ItemUIInfo();
                tmpItem.shopId = itemDataList[i].id;
                itemID = itemDataList[i].item_id;
                tmpType = itemDataList[i].item_type;
                tmpItem.itemType = tmpType;
                tmpItem.itemId = itemID;
                tmpItem.itemName = CommonTools.GetPackageResName(tmpType, itemID);
                tmpItem.iconName = CommonTools.GetPackageResIconName(tmpType, itemID);
                tmpItem.itemQualityName = CommonTools.GetPackageQualityBg(itemID, tmpType);
                tmpItem.itemNumb = itemDataList[i].item_number;
                tmpItem.resIconName = "coin_icon";
                // discount is the percent actually paid, so price 250 with discount 80 gives
                // 80*250/100 = 200. Multiplying first keeps precision, and integer division
                // truncates: 75*99/100 = 74.
                tmpItem.price = (itemDataList[i].discount * itemDataList[i].price / 100);
                // restrictTxt shows the undiscounted price.
                tmpItem.restrictTxt = itemDataList[i].price.ToString();
                // Shows the percent taken off followed by text 5549, so discount 80 displays "20"
                // plus that text.
                tmpItem.discount = (100 - itemDataList[i].discount).ToString() + App.game.multiLangMgr.GetText(5549);
                tmpItem.rType = ShopUIInfo.ItemUIInfo.restrictType.rSale;
                showItemList.Add(tmpItem);
                // A shop id that appears twice in the list makes Add throw.
                itemValueD.Add(tmpItem.shopId, tmpItem.price);
            }

            SecretShop.Instance.Init(showItemList);
            SecretShop.Instance.diamondText.text = App.game.localUserData.Diaminds_Blue.ToString();
        }

        #endregion

    }
}
