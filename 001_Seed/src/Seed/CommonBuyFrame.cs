/*
 * Offers the player a route to acquire a resource. ShowTips registers the frame, fills its view
 * with title, text and tag, and shows it. The GO event passes its message as a tag to GoToBuy,
 * which closes and unregisters every other open frame outside a short keep list and then sends the
 * request matching the tag. The close event only dismisses this popup.
 */
using System.Collections.Generic;

namespace Seed
{
    class CommonBuyFrame : GUIFrame
    {
        public static CommonBuyFrame Instance = null;

		private static Dictionary<string,int> bv;

        public CommonBuyFrame()
        {
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("CommonBuy_close", CommonBuy_close);
            App.game.guiMgr.RegisterEvent("CommonBuy_GO", CommonBuy_GO);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("CommonBuy_close");
            App.game.guiMgr.UnRegisterEvent("CommonBuy_GO");
        }

        public static void ShowTips(string text = "",string title = "", string tag = "")
        {
            App.game.guiMgr.RegisterFrame<CommonBuyFrame>("CommonBuy");
            // The view is filled before ShowFrame, so the popup appears with its text already set.
            CommonBuy.Instance.SetInfo(title, text, tag);
            App.game.guiMgr.ShowFrame("CommonBuy");
        }
        private void CommonBuy_close(string msg)
        {
            App.game.guiMgr.CloseFrame("CommonBuy");
            App.game.guiMgr.UnRegisterFrame("CommonBuy");
        }
        private void CommonBuy_GO(string msg)
        {
            GoToBuy(msg);
        }


        /// <summary>
        /// 按类型购买
        /// </summary>
        /// <param name="tag"></param>
        private void GoToBuy(string tag)
        {
            List<string> keyList = new List<string>();
            foreach (var key in App.game.guiMgr.FrameDic.Keys)
            {
                // These six frames are never closed here; every other active frame is.
                if (key != "MainCityFunc" && key != "MainPlayerInfo" && key != "BattlePlayerInfo" && key != "ObtainTips" && key != "FightTip" && key != "ActorBlood")
                {
                    var frame = App.game.guiMgr.getFrame(key);
                    if (frame != null && frame.Active)
                    {
                        keyList.Add(key);
                        App.game.guiMgr.CloseFrame(key);
                    }
                }
            }
            // Unregistering runs in a second pass over the collected keys, after the enumeration
            // of FrameDic.Keys has finished.
            for (int i = 0; i < keyList.Count; i++)
            {
                App.game.guiMgr.UnRegisterFrame(keyList[i]);
            }
            // An unrecognised or empty tag still closes the frames above but sends no request.
            switch (tag)
            {
                case "gold":
                    MsgGift.SendCatShow();
                    break;
                case "strength":
                    MsgShop.SendFindShopLab(MsgShop.ShopType.BASE, MsgShop.ShopTagType.arena);
                    break;
                case "diamond":
                    MsgShop.SendFindShopLab(MsgShop.ShopType.BASE, MsgShop.ShopTagType.other);
                    break;
                case "pet":
                    MsgGift.SendFindLucky(MsgGift.OpenTreasureTypeE.PetActivity); 
                    break;
                case "recharge":
                    MsgPayment.RequestFirstRechargeList();
                    break;
                case "stamina":
                    MsgProfile.SendFindStaminaBuy(false);
                    break;
            }
        }

    }
}
