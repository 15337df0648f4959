/*
 * Runs the client side of the shop protocol: each Send method shows the connecting overlay,
 * serializes a protobuf request and sends it under module 27, and the matching Response method
 * deserializes the reply, updates the shop UI and closes the overlay. The static fields carry
 * context from a request to its reply. SendFindShopLab stores the shop kind, which the later
 * type-filter and buy requests reuse. The filter and item id are kept so the replies can update
 * the right tab or item. A secret-shop notice sets the shop's timeout and chains straight into a
 * list request.
 */
using shop;
using Seed;
using Debug = Seed.Debuger;
namespace Seed {
    class MsgShop {
        public enum ShopType {
            BASE,
            EXCHANGE_PET,
            EXCHANGE_EQUIPMENT,
            HOME_SEED,
        }
        /// <summary>
        /// Module id and request sub-ids; SysUtil.MsgIdSplice joins the module with a sub-id to
        /// form the message id.
        /// </summary>
        const int EnumLC_SHOP = 27;
        const int LC_FIND_BY_TYPE = 0;
        const int LC_BUY = 2;
        const int LC_FIND_SHOP_LABEL = 4;
        const int LC_KAKAOSTORE_LIST = 7;
        const int LC_KAKAOSTORE_BUY = 9;
        /// <summary>
        /// Request context held between a send and its reply. shop_type starts at BASE until
        /// SendFindShopLab sets it.
        /// </summary>
        static ShopType shop_type;
        static int filter;
        static int shopId;
        static ShopTagType tagType = ShopTagType.other;
        public enum ShopTagType {
            other = 0,
            arena = 1,
            gold = 2,
            friend = 3,
            mingshen = 4,
            homeland = 5,
        }

        /// <summary>
        /// Must run before SendFindByType or SendBuy, because both read the shop_type stored here.
        /// tagType is only used when the label reply arrives.
        /// </summary>
        public static void SendFindShopLab(ShopType shopType = ShopType.BASE,ShopTagType tabType = ShopTagType.other) {
            tagType = tabType;
            shop_type = shopType;
            ConnectingFrame.StartConnect();
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(EnumLC_SHOP, LC_FIND_SHOP_LABEL), SysUtil.GetByteFromProtoBuf(new FindShopLab
            {
                shop_type = GetShopType(shopType)
            }));
            App.game.netMgr.SendMsg(netMsg);
            Debug.Log("SendFindShopLab");
        }

        /// <summary>
        /// Registers and shows the Shop frame before InitTag, so the tag list is filled into a
        /// frame that already exists.
        /// </summary>
        public static void ResponseFindShopLab(NetMsg msg) {
            FindShopLabResponse answer = SysUtil.DeserializeProtobuf<FindShopLabResponse>(msg.Value);
            ShopFrame.Register();
            App.game.guiMgr.ShowFrame("Shop");
            ShopMgr.Instance.InitTag(answer.list,tagType);
            ConnectingFrame.EndConnect();
            Debug.Log("ResponseFindShopLab");
        }

        public static void SendFindByType(int tabType) {
            ConnectingFrame.StartConnect();
            FindByType answer = new FindByType
            {
                filter = tabType,
                shop_type = GetShopType(shop_type)

            };
            // Kept so ResponseFindByType can pass the same tab to SelectTag.
            filter = tabType;
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(EnumLC_SHOP, LC_FIND_BY_TYPE), SysUtil.GetByteFromProtoBuf(answer));
            App.game.netMgr.SendMsg(netMsg);
            Debug.Log("SnedFindByType");
        }

        public static void ResponseFindByType(NetMsg msg) {
            FindByTypeResponse respone = SysUtil.DeserializeProtobuf<FindByTypeResponse>(msg.Value);
            ShopMgr.Instance.SelectTag(filter, respone.list);
            ConnectingFrame.EndConnect();
            Debug.Log("ResponseFindByType");
        }

        /// <summary>
        /// The filter parameter hides the static field, so a buy never changes the remembered tab.
        /// Only shopId is saved for the reply.
        /// </summary>
        public static void SendBuy(int id,int filter,int count) {
            ConnectingFrame.StartConnect();
            Buy answer = new Buy
            {
                id = id,
                filter = filter,
                number = count,
                shop_type = GetShopType(shop_type)
            };
            shopId = id;
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(EnumLC_SHOP, LC_BUY), SysUtil.GetByteFromProtoBuf(answer));
            App.game.netMgr.SendMsg(netMsg);
            Debug.Log("SendBuy  id : "+id);
        }
        public static void ResponseBuy(NetMsg msg) {
            BuyResponse answer = SysUtil.DeserializeProtobuf<BuyResponse>(msg.Value);
            // A false state is only logged; the confirm frame still closes and the item list is
            // still refreshed.
            if (!answer.state) {
                Debug.LogWarning("ResponseBuy error state : " + answer.state);
            }
            if( ShopItemBuyConfirmFrame.Instance !=null ) { 
                ShopItemBuyConfirmFrame.Instance.closeFrame();
            }
            App.game.guiMgr.PlayMenuSound("ShopBuy");
            ShopMgr.Instance.UpdateItemList(shopId);
            if (App.game.guiMgr.getFrame("SkillRuneActivate") != null) {
                SkillRuneActivateFrame.Instance.UpdateCostNum();
            }
            ConnectingFrame.EndConnect();
            Debug.Log("ResponseBuy");
        }

        /// <summary>
        /// Converts the enum to the number sent on the wire, which differs from the enum's
        /// position. For example, EXCHANGE_PET is second in the enum (1) but is sent as 3, and any
        /// value not listed is sent as 0.
        /// </summary>
        static int GetShopType(ShopType shopType) {
            switch (shopType) {
                case ShopType.BASE:
                    return 1;
                case ShopType.EXCHANGE_EQUIPMENT:
                    return 2;
                case ShopType.EXCHANGE_PET:
                    return 3;
                case ShopType.HOME_SEED:
                    return 4;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Stores the timeout, refreshes the main-city entry if that frame is open, then asks for
        /// the list. Its reply opens the SecretShop frame.
        /// </summary>
        public static void ResponseKakaoStoreNotice(NetMsg msg) {
            KakaoStoreNotice kakaoStoreNotice = SysUtil.DeserializeProtobuf<KakaoStoreNotice>(msg.Value);
            App.game.localUserData.SecretShopTime = kakaoStoreNotice.timeout;
            if (MainCityFuncFrame.Instance != null) {
                MainCityFuncFrame.Instance.InitSecretShop();
            }
            SendKakaoStoreList();
        }

        public static void SendKakaoStoreList() {
            ConnectingFrame.StartConnect();
            KakaoStoreList kakaoStoreList = new KakaoStoreList();
            byte[] data = SysUtil.GetByteFromProtoBuf(kakaoStoreList);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(EnumLC_SHOP, LC_KAKAOSTORE_LIST), data);
            App.game.netMgr.SendMsg(netMsg);
        }

        public static void ResponseKakaoStoreList(NetMsg msg) {
            SecretShopFrame.Register();
            App.game.guiMgr.ShowFrame("SecretShop");
            KakaoStoreListResponse kakaoStoreListResponse = SysUtil.DeserializeProtobuf<KakaoStoreListResponse>(msg.Value);
            SecretShopFrame.Instance.Init(kakaoStoreListResponse.list);
            ConnectingFrame.EndConnect();
        }

        public static void SendKakaoStoreBuy(int id) {
            ConnectingFrame.StartConnect();
            KakaoStoreBuy kakaoStoreBuy = new KakaoStoreBuy();
            kakaoStoreBuy.id = id;
            byte[] data = SysUtil.GetByteFromProtoBuf(kakaoStoreBuy);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(EnumLC_SHOP, LC_KAKAOSTORE_BUY), data);
            App.game.netMgr.SendMsg(netMsg);
        }

        /// <summary>
        /// The reply body is not read; it only ends the overlay that SendKakaoStoreBuy started.
        /// </summary>
        public static void ResponseKakaoStoreBuy(NetMsg msg) {
            ConnectingFrame.EndConnect();
        }
        
    }
}
