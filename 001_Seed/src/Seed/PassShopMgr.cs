/*
 * Keeps the pass shop's item list and refresh counter and pushes them to the PassShop UI. Init and
 * UpdateItem both rebuild the private Item list from server ShopInfo rows through SetItemData,
 * then send a copy from GetItemUIInfo to the view; list order is the index shared by TryBuy,
 * BuyItem, ShowTooltips and the UI slots. Buying takes two steps: TryBuy records the slot and
 * sends the request, and BuyItem later marks that slot bought. PayUpdate prices the next paid
 * refresh from the VIP table using the refresh counter.
 */
using System.Collections.Generic;
using crossgate;

namespace Seed
{
    public class PassShopMgr
    {
        private class Item
        {
            public int shopId;
            public int numb;
            public int price;
            public int type;
            public int itemId;
            public bool fragment = false;
            public bool canBuy = true;
            public string bg = string.Empty;
            public string icon = string.Empty;
            public string name = string.Empty;
        }
        /// <summary>
        /// Number of refreshes done so far; it indexes the VIP price list in PayUpdate.
        /// </summary>
        private int updatTime;
        private bool AutoUpdateFlag;
        private List<Item> itemList = new List<Item>();
        /// <summary>
        /// Slot remembered by TryBuy for BuyItem; it starts at -1, so BuyItem relies on a prior
        /// TryBuy.
        /// </summary>
        private int buyId = -1;

        private static PassShopMgr instance = null;

        public static PassShopMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PassShopMgr();
                }
                return instance;
            }
        }

        public static void DestoryPassShopMgr()
        {
            instance = null;
        }

        public void Init(List<ShopInfo> msgData, int time)
        {
            updatTime = time;
            SetItemData(msgData);
            PassShop.Instance.SetItem(GetItemUIInfo());
            // The configured refresh hour gets ":00" appended for display.
            PassShop.Instance.SetUpdateTime(SysDef.GetConfig("experience_tart_time") + ":00");
            PassShop.Instance.SetRes(App.game.localUserData.CrossExperience);
        }

        private List<PassUIInfo.Item> GetItemUIInfo()
        {
            List<PassUIInfo.Item> itemList_ = new List<PassUIInfo.Item>();
            for(int i = 0;i < itemList.Count;i++)
            {
                PassUIInfo.Item item = new PassUIInfo.Item();
                item.bg = this.itemList[i].bg;
                item.icon = this.itemList[i].icon;
                item.itemId = this.itemList[i].itemId;
                item.name = this.itemList[i].name;
                item.numb = this.itemList[i].numb;
                item.price = this.itemList[i].price;
                item.fragment = this.itemList[i].fragment;
                item.canBuy = this.itemList[i].canBuy;
                itemList_.Add(item);
            }
            return itemList_;
        }

        /// <summary>
        /// Clears and rebuilds, so the list always mirrors the latest message; purchase state comes
        /// from each row's buy flag, everything else from the shop table.
        /// </summary>
        public void SetItemData(List<ShopInfo> msgData)
        {
            this.itemList.Clear();
            for (int i = 0; i < msgData.Count; i++)
            {
                Item item = new Item();
                item.shopId = msgData[i].shop_id;
                item.canBuy = msgData[i].buy;
                s_pass_shop_info.s_pass_shop_info_data data = s_pass_shop_info.GetDataById(item.shopId);
                item.itemId = data.itemid;
                item.type = data.shoptype;
                // The minimum count from the table is the one shown.
                item.numb = data.itemnumbermin;
                item.price = data.itemmoney;
                item.icon = CommonTools.GetPackageResIconName(item.type,item.itemId);
                item.bg = CommonTools.GetPackageQualityBg(item.itemId,5);
                item.name = CommonTools.GetPackageResName(item.type,item.itemId);
                item.fragment = CommonTools.ItemIsFragment(item.itemId);
                this.itemList.Add(item);
            }
        }

        public void UpdateItem(List<ShopInfo> msgData)
        {
            // Counted locally so the next PayUpdate quote reads the following price entry without
            // waiting for a new Init.
            this.updatTime += 1;
            SetItemData(msgData);
            PassShop.Instance.SetItem(GetItemUIInfo());
            PassShop.Instance.ShowUpdateTip(false, 0);
        }

        public void PayUpdate()
        {
            int yuanbao = 0;
            string moneyStr = s_vip_info.GetDataById(App.game.localUserData.Vip).money;
            // money is a comma-separated price per refresh; with "10,20,50", updatTime 1 costs 20,
            // and updatTime 5 falls back to the last entry, 50.
            if(updatTime < moneyStr.Split(',').Length)
            {
                yuanbao = int.Parse(moneyStr.Split(',')[this.updatTime]);
            }
            else
            {
                yuanbao = int.Parse(moneyStr.Split(',')[moneyStr.Split(',').Length - 1]);
            }
            PassShop.Instance.ShowUpdateTip(true,yuanbao);
        }

        public void TryBuy(int id)
        {
            // Slots already bought are ignored, so no request is sent twice for them.
            if(!itemList[id].canBuy)
                return;
            buyId = id;
            MsgPass.SendBuyShop(itemList[id].shopId);
        }

        public void ShowTooltips(int id)
        {
			// id indexes both lists, which works because GetItemUIInfo keeps itemList order.
			ToolTipsMgr.Instance.CreateItemTips(itemList[id].itemId, PassShop.Instance.item[id].iconDy.transform.position, (int)ToolTipsMgr.enum_item_source.None);

        }

        /// <summary>
        /// Marks the slot stored by TryBuy and redraws the whole list.
        /// </summary>
        public void BuyItem()
        {
            itemList[buyId].canBuy = false;
            PassShop.Instance.SetItem(GetItemUIInfo());
        }
    }
}
