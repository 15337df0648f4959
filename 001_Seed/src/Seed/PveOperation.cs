/*
 * Keeps static state for PVE sweep and challenge purchases between a UI call and a later callback.
 * SweepOperation stores the map and the count, then sends the sweep at once when free sweeps cover
 * it or opens a purchase dialog for the shortfall. BuyEndSweep resends the stored request, and the
 * private BuyChallenge overload asks for one more attempt on the map that the public BuyChallenge
 * recorded.
 */
using UnityEngine;
using Seed;

namespace Seed
{
    class PveOperation
    {
        private static int Sweep_MapId = 0;
        private static int Sweep_Times;
        private static int Sweep_Purchase;
        private static int Challenge_Mapid;

        public PveOperation()
        {
            
        }

        /// <summary>
        /// With 3 free sweeps, 3 times gives 3 − 3 = 0, so it sends at once; 5 times gives −2, so 2
        /// sweeps are offered for purchase.
        /// </summary>
        public static void SweepOperation(int mapId, int times)
        {
            Sweep_MapId = mapId;
            Sweep_Times = times;
            if (App.game.localUserData.SinglePveData.sweep_freetimes - times >= 0)
            {
                BeginSweep(times);
            }
            else
            {
                BuySweep(times - App.game.localUserData.SinglePveData.sweep_freetimes);
            }
        }

        private static void BeginSweep(int times)
        {
            MsgPVE.SendSweep(Sweep_MapId, times);
        }

        /// <summary>
        /// Reuses the map and count stored by SweepOperation, so it must run after SweepOperation.
        /// </summary>
        public static void BuyEndSweep()
        {
            MsgPVE.SendSweep(Sweep_MapId, Sweep_Times);
        }

        /// <summary>
        /// Price is the configured unit price times the count, so a price of 10 with 2 sweeps shows
        /// "20". The dialog's callback is the parameterless overload.
        /// </summary>
        private static void BuySweep(int sweep)
        {
            PurchaseDialogFrame.Purchase(App.game.multiLangMgr.GetText("buy_sweep_details", sweep.ToString()),
                App.game.multiLangMgr.GetText("buy_sweep_title"),
                App.game.multiLangMgr.GetText("Price") + ":",
                (int.Parse(SysDef.GetConfig("pve_sweep_purchase_price")) * sweep).ToString(),
                "coin_icon", 32, 32, new PurchaseCallBack(BuySweep));

            Sweep_Purchase = sweep;
        }

        private static void BuySweep()
        {
        }

        /// <summary>
        /// Once and Daily maps need nothing; Weekly and Monthly maps look up the map and VIP
        /// entries.
        /// </summary>
        public static void BuyChallenge(int mapId)
        {
            Challenge_Mapid = mapId;
            s_pve_info.s_pve_info_data curMapInfo = s_pve_info.GetDataById(mapId);
            if (curMapInfo.type == (int)PveMapType.Once || curMapInfo.type == (int)PveMapType.Daily)
            {
                // 主线和日常副本暂时不需要购买
            }
            else if (curMapInfo.type == (int)PveMapType.Weekly 
                || curMapInfo.type == (int)PveMapType.Monthly)
            {
                MultiPVEUserData.MapInfo multiMapInfo = App.game.localUserData.MultiPveData.mapList[mapId];

                s_vip_info.s_vip_info_data curVipInfo = s_vip_info.GetDataById(App.game.localUserData.Vip);
            }
        }

        private static void BuyChallenge()
        {
            MsgPVE.SendMapLimitAdd(Challenge_Mapid, 1);
        }

        /// <summary>
        /// Refreshes VIP status, VIP gifts and VIP item state in turn.
        /// </summary>
        private static void UpgradeVip()
        {
            MsgProfile.FindVip();

            //在PVE界面升级VIP之后开放VIP奖励领取
            MsgGift.FindGiftVip();
            VipMgr.Instance.InitItemState();
        }
    }
}
