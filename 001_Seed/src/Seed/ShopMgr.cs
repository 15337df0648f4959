/*
 * Keeps the item list of the currently open shop tab and connects shop server responses, the shop
 * UI and purchase requests. InitTag builds the tab bar and requests one tab's goods. The response
 * goes to SelectTag, which sorts the goods, fills the cached ShopItemData list and pushes item and
 * currency UI data to Shop. PayItem and PayAllItem check the player's funds before sending a buy
 * request. After a purchase, UpdateItemList refreshes the currency display and the item's
 * remaining count, and drops an item from the list once its count reaches zero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    class ShopMgr
    {
        /// <summary>
        /// Cached display and price data for one shop entry, filled by SelectTag and turned into UI
        /// data by GetItemUIInfo.
        /// </summary>
        public class ShopItemData
        {
            public int shopId;
            public int filter;
            public int itemId;
            public string itemIcon = string.Empty;
            public string itemQuality = string.Empty;
            public string itemName = string.Empty;
            public int itemNumb;
            public bool fragmentFlag;
            public int priceType;
            public int priceItemId;
            public int priceValue;
            public string priceIcon = string.Empty;
            public int vipLimit;
            public int restrictType;
            /// <summary>
            /// Only filled for restrictType 1 to 3; other types leave it at zero.
            /// </summary>
            public int leaveNum;
            /// <summary>
            /// For restrictType 1 to 3 this holds the localized remaining-count text; for type 4 it
            /// holds the undiscounted price as a plain number string.
            /// </summary>
            public string restricTxt = string.Empty;
            public int discount;
            public string disTxt = string.Empty;
        }

        /// <summary>
        /// Created lazily by Instance and cleared by DestoryShopMgr, so the next access after a
        /// destroy starts with an empty item list.
        /// </summary>
        private static ShopMgr instance = null;

        public static ShopMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ShopMgr();
                }
                return instance;
            }
        }

        /// <summary>
        /// Entries are reused by index across SelectTag calls, so a ShopItemData reference held
        /// elsewhere can be overwritten with another item's data.
        /// </summary>
        private List<ShopItemData> itemList = new List<ShopItemData>();

        public ShopMgr()
        {

        }

        public static void DestoryShopMgr()
        {
            instance = null;
        }

        /// <summary>
        /// One shared comparer instance, used by SelectTag to order server entries before they are
        /// copied into itemList.
        /// </summary>
        private ItemCompare itemCompare = new ItemCompare();

        /// <summary>
        /// Shows the tab bar from the server's tab list, then asks the server for the goods of the
        /// tab chosen by tagType.
        /// </summary>
        public void InitTag(List<shop.FindShopLabResponse.LabInfo> dataList, MsgShop.ShopTagType tagType)
        {
            Shop.Instance.InitTypeTag(GetTagListInfo(dataList));
            // dataList must hold at least one entry; this first tab's filter is kept only when
            // tagType matches no case below.
            int filterId = dataList[0].filter;
            switch (tagType)
            {
                case MsgShop.ShopTagType.other:
                    filterId = 3;
                    break;
                case MsgShop.ShopTagType.arena:
                    filterId = 2;
                    break;
                case MsgShop.ShopTagType.gold:
                    filterId = 1;
                    break;
                case MsgShop.ShopTagType.friend:
                    filterId = 4;
                    break;
                case MsgShop.ShopTagType.mingshen:
                    filterId = 5;
                    break;
                case MsgShop.ShopTagType.homeland:
                    filterId = 7;
                    break;
                default:
                    break;
            }
            MsgShop.SendFindByType(filterId);
        }

        /// <summary>
        /// Turns each server tab into a UI tab, with the id taken from its filter and the name
        /// looked up as a localized text key.
        /// </summary>
        private List<ShopUIInfo.TypeTagUIInfo> GetTagListInfo(List<shop.FindShopLabResponse.LabInfo> dataList)
        {
            List<ShopUIInfo.TypeTagUIInfo> result = new List<ShopUIInfo.TypeTagUIInfo>();
            for (int i = 0; i < dataList.Count; ++i)
            {
                ShopUIInfo.TypeTagUIInfo info = new ShopUIInfo.TypeTagUIInfo();
                info.id = dataList[i].filter;
                info.name = App.game.multiLangMgr.GetText(dataList[i].name);
                result.Add(info);
            }
            return result;
        }

        /// <summary>
        /// Rebuilds itemList from the server's goods for tagId, in comparer order, then hands the
        /// currency bar and item cards to Shop if it exists.
        /// </summary>
        public void SelectTag(int tagId, List<shop.FindByTypeResponse.ShopInfo> itemDataList)
        {
            System.Collections.ArrayList shopItems = new System.Collections.ArrayList();
            int count = itemDataList.Count;
            for (int i = 0; i < count; ++i)
            {
                shopItems.Add(itemDataList[i]);
            }

            // Sorting a copy in an ArrayList leaves the caller's list unchanged; ItemCompare puts
            // restricted goods first.
            shopItems.Sort(0, count, itemCompare);

            for (int i = 0; i < count; ++i)
            {
                // Grows the cached list only when the new tab has more goods than it holds;
                // existing entries are overwritten field by field.
                if (i >= itemList.Count)
                {
                    ShopItemData item = new ShopItemData();
                    itemList.Add(item);
                }
                itemList[i].shopId = ((shop.FindByTypeResponse.ShopInfo)(shopItems[i])).id;
                itemList[i].filter = tagId;
                itemList[i].itemId = ((shop.FindByTypeResponse.ShopInfo)(shopItems[i])).item_id;
                itemList[i].itemIcon = s_item_info.GetDataById(itemList[i].itemId).icon;
                itemList[i].itemName = App.game.multiLangMgr.GetText(s_item_info.GetDataById(itemList[i].itemId).name);
                itemList[i].itemQuality = GetItemQualityString(s_item_info.GetDataById(itemList[i].itemId).quality);
                itemList[i].itemNumb = ((shop.FindByTypeResponse.ShopInfo)(shopItems[i])).item_number;
                itemList[i].fragmentFlag = CommonTools.ItemIsFragment(itemList[i].itemId);
                itemList[i].vipLimit = ((shop.FindByTypeResponse.ShopInfo)(shopItems[i])).vip;
                itemList[i].restrictType = ((shop.FindByTypeResponse.ShopInfo)(shopItems[i])).restrict;
                // Reset every entry because reused entries keep values from the previous tab.
                itemList[i].restricTxt = string.Empty;
                itemList[i].leaveNum = 0;
                itemList[i].discount = 0;
                itemList[i].disTxt = string.Empty;
                switch (itemList[i].restrictType)
                {
                    case 1:
                        itemList[i].leaveNum = ((shop.FindByTypeResponse.ShopInfo)(shopItems[i])).leave_number;
                        itemList[i].restricTxt = App.game.multiLangMgr.GetText("shopRestrictDay", itemList[i].leaveNum.ToString());
                        break;
                    case 2:
                        itemList[i].leaveNum = ((shop.FindByTypeResponse.ShopInfo)(shopItems[i])).leave_number;
                        itemList[i].restricTxt = App.game.multiLangMgr.GetText("shopRestrictWeek", itemList[i].leaveNum.ToString());
                        break;
                    case 3:
                        itemList[i].leaveNum = ((shop.FindByTypeResponse.ShopInfo)(shopItems[i])).leave_number;
                        itemList[i].restricTxt = App.game.multiLangMgr.GetText("shopRestrictRole", itemList[i].leaveNum.ToString());
                        break;
                    // Discount entries: with discount 80, 80 / 10f gives 8, (10 - 8) * 10 gives
                    // 20, so disTxt is "20" followed by localized text 5549, and restricTxt shows
                    // the full price.
                    case 4:
                        itemList[i].discount = ((shop.FindByTypeResponse.ShopInfo)(shopItems[i])).discount;
                        float discount = itemList[i].discount / 10f;
                        float changeDiscount = (10 - discount)*10;
                        itemList[i].disTxt = changeDiscount.ToString() + App.game.multiLangMgr.GetText(5549);
                        itemList[i].restricTxt = ((shop.FindByTypeResponse.ShopInfo)(shopItems[i])).price.ToString();
                        break;
                }

                itemList[i].priceType = ((shop.FindByTypeResponse.ShopInfo)(shopItems[i])).price_type;
                itemList[i].priceValue = ((shop.FindByTypeResponse.ShopInfo)(shopItems[i])).price;
                itemList[i].priceItemId = ((shop.FindByTypeResponse.ShopInfo)(shopItems[i])).pay_item_id;
                if (itemList[i].restrictType == 4)
                {
                    // Applies the discount after the full price is read: price 100 with discount
                    // 80 gives (int)(100 * 0.8) = 80, truncated toward zero.
                    itemList[i].priceValue = (int)(itemList[i].priceValue * (itemList[i].discount / 100f));
                }
                itemList[i].priceIcon = CommonTools.GetPackageResIconName(itemList[i].priceType, itemList[i].priceItemId);
            }
            // Drops cached entries beyond the new item count, so a tab with fewer goods does not
            // show leftovers.
            while (count < itemList.Count)
            {
                itemList.Remove(itemList[count]);
            }
            if (Shop.Instance != null)
            {
                Shop.Instance.SelectTag(tagId, GetResInfo(), GetItemsUIInfo());
            }
        }

        /// <summary>
        /// Maps item quality 1 to 6 onto frame sprite names; any other value falls back to the
        /// quality 1 frame.
        /// </summary>
        private string GetItemQualityString(int id)
        {
            switch (id)
            {
                case 1:
                    return "box1_bg";
                case 2:
                    return "box2_bg";
                case 3:
                    return "box3_bg";
                case 4:
                    return "box4_bg";
                case 5:
                    return "box5_bg";
                case 6:
                    return "box6_bg";
                default:
                    return "box1_bg";
            }
        }

        /// <summary>
        /// Builds one UI record per cached item, keeping itemList order.
        /// </summary>
        private List<ShopUIInfo.ItemUIInfo> GetItemsUIInfo()
        {
            List<ShopUIInfo.ItemUIInfo> result = new List<ShopUIInfo.ItemUIInfo>();
            for (int i = 0; i < itemList.Count; ++i)
            {
                ShopItemData data = itemList[i];
                result.Add(GetItemUIInfo(data));
            }
            return result;
        }

        /// <summary>
        /// Copies cached fields into a UI record; restrictType is cast straight to the UI enum, so
        /// their numeric values must line up.
        /// </summary>
        public ShopUIInfo.ItemUIInfo GetItemUIInfo(ShopItemData data)
        {
            return new ShopUIInfo.ItemUIInfo
            {
                shopId = data.shopId,
                itemId = data.itemId,
                itemName = data.itemName,
                iconName = data.itemIcon,
                itemQualityName = data.itemQuality,
                itemNumb = data.itemNumb,
                fragmentFlag = data.fragmentFlag,
                resIconName = data.priceIcon,
                price = data.priceValue,
                restrictTxt = data.restricTxt,
                discount = data.disTxt,
                rType = (ShopUIInfo.ItemUIInfo.restrictType)data.restrictType
            };
        }

        /// <summary>
        /// Builds one currency-bar entry for each distinct (priceType, priceItemId) pair in the
        /// list, in the order each pair first appears, with the player's current amount.
        /// </summary>
        private List<ShopUIInfo.ResUIInfo> GetResInfo()
        {
            List<ShopUIInfo.ResUIInfo> result = new List<ShopUIInfo.ResUIInfo>();
            for (int i = 0; i < itemList.Count; ++i)
            {
                bool needAdd = true;
                for (int j = 0; j < result.Count; ++j)
                {
                    // Linear search over entries already added; fine for a short list but
                    // quadratic in the number of goods.
                    if (itemList[i].priceType == result[j].payId && itemList[i].priceItemId == result[j].payItemId)
                    {
                        needAdd = false;
                        break;
                    }
                }
                if (needAdd)
                {
                    ShopUIInfo.ResUIInfo info = new ShopUIInfo.ResUIInfo();
                    info.icon = itemList[i].priceIcon;
                    info.num = 0;
                    info.payId = itemList[i].priceType;
                    info.payItemId = itemList[i].priceItemId;
                    info.num = GetResNum(info.payId, info.payItemId);
                    result.Add(info);
                    // A payId 3 price also adds a second entry with payId 4 that shows the red
                    // diamond balance and reuses the same icon.
                    if (info.payId == 3)
                    {
                        ShopUIInfo.ResUIInfo info2 = new ShopUIInfo.ResUIInfo();
                        info2.icon = itemList[i].priceIcon;
                        info2.payId = 4;
                        info2.num = (int)App.game.localUserData.Diaminds_Red;
                        result.Add(info2);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns false and shows a tip when the player's VIP level is below the item's
        /// requirement, and true otherwise; id must be in itemList or data is null.
        /// </summary>
        public bool isVipLimit(int id)
        {
            ShopItemData data = GetItemData(id);
            if (App.game.localUserData.Vip < data.vipLimit)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700371, data.vipLimit.ToString()));//未达到VIP等级所限需求
                return false;
            }
            return true;
        }

        /// <summary>
        /// Buys one unit of the item with shop id id, after CanPay's funds check.
        /// </summary>
        public void PayItem(int id)
        {
            if (CanPay(id, 1))
            {
                ShopItemData data = GetItemData(id);
                MsgShop.SendBuy(data.shopId, data.filter, 1);
            }
        }

        /// <summary>
        /// Buys count units in one request; CanPay rejects a count of zero or less.
        /// </summary>
        public void PayAllItem(int id, int count)
        {
            if (CanPay(id, count))
            {
                ShopItemData data = GetItemData(id);
                MsgShop.SendBuy(data.shopId, data.filter, count);
            }
        }

        /// <summary>
        /// Decides whether a purchase may be sent, showing a recharge prompt when diamonds fall
        /// short.
        /// </summary>
        private bool CanPay(int id, int count)
        {
            // A zero or negative quantity closes the confirm frame instead of sending anything.
            if (count <= 0)
            {
                ShopItemBuyConfirmFrame.Instance.closeFrame();
                return false;
            }
            ShopItemData data = GetItemData(id);
            ShopUIInfo.ItemUIInfo uiInfo = data != null ? GetItemUIInfo(data) : null;
            // The diamond check is skipped for goods priced with any of the listed currency icons;
            // every other price is compared with blue plus red diamonds together.
            if (data != null)
            {
                // While the buy-confirm dialog is open, its total-price label gives the cost for
                // the chosen quantity; int.Parse throws if that label is not a plain integer.
                if (ShopItemBuyConfirm.Instance != null)
                {
                    if (!uiInfo.resIconName.Equals("jingshi_icon") && !uiInfo.resIconName.Equals(s_resources_info.GetDataById((int)IRESOURCE_TYPE.ACTIVITY_STAMINA).icon)
                        && !uiInfo.resIconName.Equals("items_yushi_03") && !uiInfo.resIconName.Equals("taofadian_icon") && !uiInfo.resIconName.Equals("jinbi_icon")
                         && int.Parse(ShopItemBuyConfirm.Instance.itemTotalPriceLabel.text) > (int)App.game.localUserData.Diaminds_Blue + (int)App.game.localUserData.Diaminds_Red)
                    {
                        CommonBuyFrame.ShowTips(App.game.multiLangMgr.GetText(21000263), App.game.multiLangMgr.GetText(21000268), "recharge");
                        return false;
                    }
                }
                else
                {
                    // Without the dialog only the single-unit price is compared, matching
                    // PayItem's one-unit purchase.
                    if (!uiInfo.resIconName.Equals("jingshi_icon") && !uiInfo.resIconName.Equals(s_resources_info.GetDataById((int)IRESOURCE_TYPE.ACTIVITY_STAMINA).icon)
                        && !uiInfo.resIconName.Equals("items_yushi_03") && !uiInfo.resIconName.Equals("taofadian_icon") && !uiInfo.resIconName.Equals("jinbi_icon")
                            && data.priceValue > (int)App.game.localUserData.Diaminds_Blue + (int)App.game.localUserData.Diaminds_Red)
                    {
                        CommonBuyFrame.ShowTips(App.game.multiLangMgr.GetText(21000263), App.game.multiLangMgr.GetText(21000268), "recharge");
                        return false;
                    }
                }
                return true;
            }
            // Reached only when id does not match any cached item.
            Debuger.Log("error : GetItemIsNull");
            return false;
        }

        /// <summary>
        /// Splits count into its ones and tens digits for the confirm dialog: 37 gives ones 7 and
        /// tens 3.
        /// </summary>
        private void setScorllViewNum(int count)
        {
            int unitNum = count % 10;
            int decadeNum = Mathf.FloorToInt(count / 10);
            ShopItemBuyConfirm.Instance.setunitNum(unitNum);
            ShopItemBuyConfirm.Instance.setdecadeNum(decadeNum);
        }

        /// <summary>
        /// Returns the first cached item whose shopId matches, or null if no tab item matches.
        /// </summary>
        public ShopItemData GetItemData(int shopId)
        {
            foreach (ShopItemData data in itemList)
            {
                if (data.shopId == shopId)
                {
                    return data;
                }
            }
            return null;
        }

        /// <summary>
        /// Called after a successful buy of shop id id: refreshes currency totals, reports diamond
        /// purchases and counts down limited stock.
        /// </summary>
        public void UpdateItemList(int id) 
        {
            if (Shop.Instance != null)
            {
                Shop.Instance.SetResUI(GetResInfo());
            }
            // data is used without a null check, so id must still be in itemList when this runs.
            ShopItemData data = GetItemData(id);

            // Only priceType 3 purchases are sent to platform statistics and the cohort variable,
            // which gets text such as "Name*5".
            if (data.priceType == 3)
            {
                //统计购买
                PlatformStatistics.Purchase(data.itemId.ToString(), data.itemNumb.ToString(), data.priceValue.ToString(), "yuanbao");
                PlatformHelper.SetCohortVariable(5, data.itemName + '*' + data.itemNumb);
            }

            // Counts down stock only for day, week and role limits; discount type 4 has no
            // remaining count.
            if (data.restrictType == 1 || data.restrictType == 2 || data.restrictType == 3)
            {
                data.leaveNum--;
                if (data.restrictType == 1)
                {
                    data.restricTxt = App.game.multiLangMgr.GetText("shopRestrictDay", data.leaveNum.ToString());
                }
                else if (data.restrictType == 2)
                {
                    data.restricTxt = App.game.multiLangMgr.GetText("shopRestrictWeek", data.leaveNum.ToString());
                }
                else if (data.restrictType == 3)
                {
                    data.restricTxt = App.game.multiLangMgr.GetText("shopRestrictRole", data.leaveNum.ToString());
                }
                // A sold-out item is removed and the whole card list is rebuilt; otherwise only
                // this item's card is updated.
                if (data.leaveNum == 0)
                {
                    itemList.Remove(data);
                    if (Shop.Instance != null)
                    {
                        Shop.Instance.objCot.UpdateItemsUIAndDeleteItemObj(GetItemsUIInfo());
                    }
                }
                else if (Shop.Instance != null)
                {
                    Shop.Instance.objCot.UpdateItemUIInfo(GetItemUIInfo(data));
                }
            }
        }

        /// <summary>
        /// Returns the player's current amount of a currency type, or 0 for types not listed.
        /// </summary>
        public int GetResNum(int type, int itemId = 0)
        {
            // Type 17 means the currency is named by itemId, so the switch then runs on that id
            // instead.
            if (type == 17)
            {
                type = itemId;
            }
            switch (type)
            {
                case (int)IRESOURCE_TYPE.ZEN:
                    return (int)App.game.localUserData.Coin;
                case (int)IRESOURCE_TYPE.DIAMOND:
                    return (int)App.game.localUserData.Diaminds_Blue;
                case (int)IRESOURCE_TYPE.ITEM:
                    return BagMgr.Instance.GetItemNumById(itemId);
                case (int)IRESOURCE_TYPE.ESSENCE:
                    return App.game.localUserData.Essence;
                case (int)IRESOURCE_TYPE.BOUNSE_DIAMOND:
                    return (int)App.game.localUserData.Diaminds_Red;
                case (int)IRESOURCE_TYPE.REPUTATION:
                    return App.game.localUserData.Denounce;
                case (int)IRESOURCE_TYPE.ARENA_SEAL:
                    return App.game.localUserData.PetSoul;
                case (int)IRESOURCE_TYPE.ANCIENT_SEAL:
                    return App.game.localUserData.WordsSoul;
                case (int)IRESOURCE_TYPE.CRYSTAL:
                    return App.game.localUserData.Crystal;
                case (int)IRESOURCE_TYPE.SPIRIT:
                    return App.game.localUserData.omniSpirit;
                case (int)IRESOURCE_TYPE.OMNIFRAGMENT:
                    return App.game.localUserData.omniFragment;
                case (int)IRESOURCE_TYPE.ACTIVITY_STAMINA:
                    return App.game.localUserData.activityStamina;
            }
            return 0;
        }

        /// <summary>
        /// Orders server goods: goods with restrict above zero come first, sorted by ascending
        /// restrict, then unrestricted goods; ties go by ascending item_id.
        /// </summary>
        private class ItemCompare : System.Collections.IComparer
        {
            public int Compare(object x, object y)
            {
                int result = 0;
                // Restrict 2 against 1 gives 1, so restrict 1 comes first; restrict 0 against 3
                // gives 1, so the restricted item comes first.
                if (((shop.FindByTypeResponse.ShopInfo)x).restrict > 0 && ((shop.FindByTypeResponse.ShopInfo)y).restrict > 0)
                {
                    result = ((shop.FindByTypeResponse.ShopInfo)x).restrict - ((shop.FindByTypeResponse.ShopInfo)y).restrict;
                }
                else if (((shop.FindByTypeResponse.ShopInfo)x).restrict == 0 && ((shop.FindByTypeResponse.ShopInfo)y).restrict > 0)
                {
                    result = 1;
                }
                else if (((shop.FindByTypeResponse.ShopInfo)x).restrict > 0 && ((shop.FindByTypeResponse.ShopInfo)y).restrict == 0)
                {
                    result = -1;
                }

                // Also reached when both restrict values are zero, since none of the branches
                // above set result.
                if (result == 0)
                {
                    result = ((shop.FindByTypeResponse.ShopInfo)x).item_id - ((shop.FindByTypeResponse.ShopInfo)y).item_id;
                }

                return result;
            }
        }
    }
}
