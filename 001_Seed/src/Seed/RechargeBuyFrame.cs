/*
 * Purchase confirmation dialog registered and shown as "RechargeBuy". ShowCoinPackageBox or
 * ShowMonthPackageBox stores the product id and sets up the RechargeBuy view. Every confirm button
 * then asks the server to create an order for that stored id. The server's answer arrives in
 * HandleCreateOrder, which hands the order to PlatformHelper.PayByID and closes the dialog.
 * Cancelling closes and unregisters the frame and sends a placement event.
 */
using Seed;
using UnityEngine;
using System.Runtime.CompilerServices;

namespace Seed
{
    class RechargeBuyFrame : GUIFrame
    {
        public RechargeBuyFrame()
        {

        }

        public static RechargeBuyFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<RechargeBuyFrame>("RechargeBuy");
            App.game.guiMgr.ShowFrame("RechargeBuy");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("RechargeBuy");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            // All three confirm buttons share one handler because the product is chosen by BuyId,
            // so a Show*Box call must come before any confirm.
            App.game.guiMgr.RegisterEvent("YueKaLiBao_Confirm", YuanBaoLiBao_Confirm);
            App.game.guiMgr.RegisterEvent("YuanBaoLiBao1_Confirm", YuanBaoLiBao_Confirm);
            App.game.guiMgr.RegisterEvent("YuanBaoLiBao2_Confirm", YuanBaoLiBao_Confirm);
            App.game.guiMgr.RegisterEvent("RechargeCancel_Confirm", RechargeCancel_Confirm);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("YueKaLiBao_Confirm");
            App.game.guiMgr.UnRegisterEvent("YuanBaoLiBao1_Confirm");
            App.game.guiMgr.UnRegisterEvent("YuanBaoLiBao2_Confirm");
            App.game.guiMgr.UnRegisterEvent("RechargeCancel_Confirm");
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }
        private int RMB;
        /// <summary>
        /// Product id kept from the Show*Box call until the order is created and paid.
        /// </summary>
        private int BuyId;
        private float Cost;
        private string goods = string.Empty;
        private void YuanBaoLiBao_Confirm(string msg)
        {
            Debuger.Log("request create order");
            MsgPayment.RequestCreateOrder(BuyId);
            PlatformHelper.SendTJPlacement("In App Purchase");
        }

        private void RechargeCancel_Confirm(string msg)
        {
            Debuger.Log("RechargeCancel_Confirm");
            App.game.guiMgr.CloseFrame("RechargeBuy");
            UnRegister();
            PlatformHelper.SendTJPlacement("Abandon In App Purchase");
        }

        /// <summary>
        /// Text 5554, looked up through PlatformDefine.getMultiLangID, is filled with cost and
        /// coins; a coinsEx of 0 or less is passed as null.
        /// </summary>
        public void ShowCoinPackageBox(int id, string name, float cost, int coins, int coinsEx = 0)
        {
            BuyId = id;
            Cost = cost;
            goods = name;

            RechargeBuy.Instance.ShowBox(
                  RechargeBuy.RechageBox.YUANBAOLIBAO,
                  App.game.multiLangMgr.GetText(PlatformDefine.getMultiLangID(5554), new string[] { cost.ToString(), coins.ToString() }), string.Empty,
                  coinsEx <= 0 ? null : coinsEx.ToString()
              );
        }

        public void ShowMonthPackageBox(int id, string name, float cost, int leftday, int coin)
        {
            BuyId = id;
            Cost = cost;
            goods = name;

            // With no days left, the YUEKALIBAO_2 box shows the coin amount; otherwise
            // YUEKALIBAO_1 shows the remaining days. Both pass "30".
            if (leftday <= 0)
            {
                RechargeBuy.Instance.ShowBox(
                    RechargeBuy.RechageBox.YUEKALIBAO_2,
                    coin.ToString(),"30",null
                );
            }
            else
            {
                RechargeBuy.Instance.ShowBox(
                    RechargeBuy.RechageBox.YUEKALIBAO_1,
                    leftday.ToString(),"30",null
                );
            }
        }

        public void HandleCreateOrder(string orderid, int vcamount = 0, string sign = null)
        {
            // Pays with the stored BuyId, then closes through RechargeCancel_Confirm, which also
            // unregisters the frame and sends its placement event.
            PlatformHelper.PayByID(orderid, BuyId, vcamount, sign);
            RechargeCancel_Confirm(string.Empty);
        }
    }
}
