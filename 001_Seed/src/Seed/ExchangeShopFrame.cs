/*
 * Hosts the "Shop" frame and keeps its resource labels current. RegisterEvents sets Instance,
 * binds the close button and close event to close and unregister, and binds the other shop events
 * to empty handlers. It also subscribes to user resource and bag item updates and points two Shop
 * view callbacks at GUI events. UnRegisteEvents removes all of these, destroys ShopMgr and clears
 * the callbacks. Resource changes arrive as a sync type, which GetResourcesNum and GetResTypeId
 * turn into the amount and type id passed to Shop.UpdateResUI.
 */
using profile;
using UnityEngine;

namespace Seed
{
    class ExchangeShopFrame : GUIFrame
    {
        public static ExchangeShopFrame Instance = null;
        public ExchangeShopFrame()
            : base()
        {
        }
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<ExchangeShopFrame>("Shop");

        }
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Shop");
        }
        public override void RegisterEvents()
        {
            Instance = this;
            // The background click, buy, tag and tooltip events are bound to empty handlers, so
            // sending them has no effect through this frame.
            App.game.guiMgr.RegisterEvent("Shop_ClickBg",(GUIMgr.ButtonEvent)delegate(string e) { });
            App.game.guiMgr.RegisterEvent("shop_close",(GUIMgr.ButtonEvent)delegate(string e) {
                App.game.guiMgr.CloseFrame("Shop");
                ExchangeShopFrame.UnRegister();
            });
            App.game.guiMgr.RegisterEvent("shop_buy",(GUIMgr.ButtonEvent)delegate(string e) { });
            App.game.guiMgr.RegisterEvent("shop_tag",(GUIMgr.ButtonEvent)delegate(string e) { });
            App.game.guiMgr.RegisterEvent("shop_tooltips", (GUIMgr.ButtonEvent)delegate(string e) { });
        
            App.game.guiMgr.RegisterEvent("SetShopItemEnd", (GUIMgr.ButtonEvent)delegate(string e) { });
            App.game.guiMgr.RegisterEvent("TagInitEnd", (GUIMgr.ButtonEvent)delegate(string e) { });
            App.game.guiMgr.RegisterCloseEvent("Shop", (GUIMgr.ButtonEvent)delegate(string e)
            {
                App.game.guiMgr.CloseFrame("Shop");
                ExchangeShopFrame.UnRegister();
            });

            App.game.localUserData.RegisterSyncLab(new LocalUserData.SyncLab(UpdateResLab));
            BagMgr.Instance.RegisterUpdateItem(new BagMgr.UpdateItemFun(UpdateResItemLab));
            // When the view finishes setting its items or tags, these callbacks send
            // "SetShopItemEnd" or "TagInitEnd" through guiMgr, which reach the empty handlers
            // registered above.
            Shop.Instance.objCot.setShopItemEnd = (ShopObjsController.SetShopItemEnd)delegate()
            {
                App.game.guiMgr.sendEvnet("SetShopItemEnd", string.Empty);
            };
            Shop.Instance.tagInitEnd = (Shop.TagInitEnd)delegate()
            {
                App.game.guiMgr.sendEvnet("TagInitEnd", string.Empty);
            };
        }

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
            App.game.localUserData.UnRegisterSyncLab(new LocalUserData.SyncLab(UpdateResLab));
            BagMgr.Instance.UnRegisterUpdateItem(new BagMgr.UpdateItemFun(UpdateResItemLab));
            ShopMgr.DestoryShopMgr();
            // The view callbacks are set to null so the view stops sending its completion events
            // once the frame's handlers are gone.
            Shop.Instance.objCot.setShopItemEnd = null;
            Shop.Instance.tagInitEnd = null;

        }

        public override void Start()
        {
            base.Start();

        }

        public override void Update()
        {
            base.Update();
        }

        void UpdateResLab(profile.Sync.SyncType type, int item)
        {
            // The amount and the type id are both derived from the changed sync type; the item
            // argument is passed on as given.
            Shop.Instance.UpdateResUI(GetResourcesNum(type), GetResTypeId(type), item);
        }

        void UpdateResItemLab(int itemId, int num, int addNum, bool bHide)
        {
            // Bag item updates always use type id 5 together with the item's new count.
            Shop.Instance.UpdateResUI(num, 5, itemId);
        }

        /// <summary>
        /// Gold and blue diamonds are cast to int; any sync type not listed returns 0.
        /// </summary>
        public static int GetResourcesNum(profile.Sync.SyncType type)
        {
            switch (type)
            {
                case profile.Sync.SyncType.Gold:
                    return (int)App.game.localUserData.Coin;
                case profile.Sync.SyncType.BlueDiamond:
                    return (int)App.game.localUserData.Diaminds_Blue;
                case profile.Sync.SyncType.Essence:
                    return App.game.localUserData.Essence;
                case profile.Sync.SyncType.Denounce:
                    return App.game.localUserData.Denounce;
                case profile.Sync.SyncType.PetSoul:
                    return App.game.localUserData.PetSoul;
                case profile.Sync.SyncType.WordsSoul:
                    return App.game.localUserData.WordsSoul;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Maps the same six sync types to the type ids passed to Shop.UpdateResUI. Any other type
        /// maps to 0, and bag items use 5 in UpdateResItemLab.
        /// </summary>
        static int GetResTypeId(profile.Sync.SyncType type)
        {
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
                default:
                    return 0;
            }
        }
    }
}
