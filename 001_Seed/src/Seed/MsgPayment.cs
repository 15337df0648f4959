using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using profile;
using payment;
using ProtoBuf;
using System.IO;
using task;

namespace Seed
{
    class MsgPayment
    {
        public delegate void RechargeSucess();

        public static List<RechargeSucess> syncLabList = new List<RechargeSucess>();

        public static void RegisterSyncLab(RechargeSucess syncLab)
        {
            if (!syncLabList.Contains(syncLab))
            {
                syncLabList.Add(syncLab);
            }
        }
        public static void UnRegisterSyncLab(RechargeSucess synclab)
        {
            if (syncLabList.Contains(synclab))
            {
                syncLabList.Remove(synclab);
            }
        }
        //充值购买细分
        public static Dictionary<int, int> moneyStatus = new Dictionary<int, int>();
        public static void RequestFirstRechargeList()
        {
            var findVip = new FindVip();
            var findVipByps = SysUtil.GetByteFromProtoBuf(findVip);
            var findVipMsg = new NetMsg(SysUtil.MsgIdSplice(10, 9), findVipByps);
            App.game.netMgr.SendMsg(findVipMsg);
            Debuger.Log("RequestFirstRechargeList");

            ConnectingFrame.StartConnect(string.Empty);
            ShowList showList = new ShowList();
            var byteArr = SysUtil.GetByteFromProtoBuf(showList);
            NetMsg netMsgBackDish = new NetMsg(SysUtil.MsgIdSplice(29, 0), byteArr);
            App.game.netMgr.SendMsg(netMsgBackDish);
        }
        public static void ResponseFirstRechargeList(NetMsg msg)
        {
            moneyStatus.Clear();
            ShowListResponse showListResponse = new ShowListResponse();
#if !UNITY_WP8
            showListResponse = SysUtil.DeserializeProtobuf<ShowListResponse>(msg.Value);
#else
            MemoryStream ms = new MemoryStream(msg.Value);
            showListResponse = Serializer.Deserialize<ShowListResponse>(ms);
#endif

            for (int i = 0; i < showListResponse.money_status.Count; i++)
            {
                ShowListResponse.MoneyStatus money_status = showListResponse.money_status[i];
                moneyStatus.Add(money_status.buy_id, money_status.days);
            }

            if (!PlatformDefine.isNeedRequestPayInfoFromChannel)
            {
                RechargeTapFrameShow();
            }
            else
			{
                PlatformHelper.RequestInfoFromChannel();
            }



            Debuger.Log("ResponseFirstRechargeList");
            ConnectingFrame.EndConnect();
        }

        public static void RechargeTapFrameShow()
        {
            if (RechargeTapFrame.Instance != null)
            {
                RechargeTapFrame.Instance.InterChargeToRecharge(0);
            }
            else
            {
                RechargeTapFrame.Show();
            }
        }

        public static void PaymentResultResponse(NetMsg msg)
        {
            Debuger.Log("PaymentResultResponse");
            for (int i = 0; i < syncLabList.Count; i++)
            {
                syncLabList[i]();
            }

            PayResultResponse payResultResponse = new PayResultResponse();
#if !UNITY_WP8
            payResultResponse = SysUtil.DeserializeProtobuf<PayResultResponse>(msg.Value);
#else
            MemoryStream ms = new MemoryStream(msg.Value);
            payResultResponse = Serializer.Deserialize<PayResultResponse>(ms);
#endif
            s_recharge_info.s_recharge_info_data rechargeData = s_recharge_info.GetDataById(payResultResponse.buy_id);
            if (rechargeData != null && PlatformDefine.isAppStore)
			{
                PlatformStatistics.Pay(payResultResponse.order_id, payResultResponse.buy_id, payResultResponse.diamond);

                PlatformStatistics.PaySuccess(payResultResponse.order_id, App.game.multiLangMgr.GetText(System.Int32.Parse(rechargeData.name)), rechargeData.bundleid, rechargeData.cost, payResultResponse.total);
            }
			else
			{
                PlatformStatistics.PaySuccess(payResultResponse.order_id, App.game.multiLangMgr.GetText(System.Int32.Parse(rechargeData.name)), rechargeData.bundleid, rechargeData.cost, payResultResponse.total);
            }
            

            //充值界面提示后台充值成功
            if (RechargeFrame.Instance != null)
            {
                RechargeFrame.Instance.ServerRechargeCallBack();
            }

            //刷新大神福利解锁状态
            App.game.localUserData.menuMgr.SetMenuInfoNum("rechargeGift", 1);

            if (RechargeFrame.Instance != null)
            {
                RequestFirstRechargeList();
            }
            if (RechargeEffectFrame.Instance == null)
            {
                RechargeEffectFrame.Register();
                App.game.guiMgr.ShowFrame("RechargeEffect", false);
                RechargeEffectFrame.Instance.SetVal(payResultResponse.diamond, payResultResponse.free_diamond);
                SysDef.Account_rechargeamount += System.Convert.ToInt32(rechargeData.cost);
            }
            else
            {
                RechargeEffectFrame.Instance.SetVal(payResultResponse.diamond, payResultResponse.free_diamond);
                SysDef.Account_rechargeamount += System.Convert.ToInt32(rechargeData.cost);
            }
        }

        private static void Compute_payamount(int diamond)
        {

        }

        //出现封包的解决方案
        public static void ResponseServerPaySuccess()
        {
            TencentPayCallBack shopList = new TencentPayCallBack();
            var byteArr = SysUtil.GetByteFromProtoBuf(shopList);
            NetMsg netMsgBackDish = new NetMsg(SysUtil.MsgIdSplice(29, 12), byteArr);
            App.game.netMgr.SendMsg(netMsgBackDish);
        }

        public static void RequestCreateOrder(int buy_id)
        {
            ConnectingFrame.StartConnect(string.Empty);
            CreateOrder createOrder = new CreateOrder();
            createOrder.platform = PlatformDefine.platform;
            createOrder.buy_id = buy_id;
            if (!string.IsNullOrEmpty(PlatformDefine.formatstr1))
			{
				s_recharge_info.s_recharge_info_data data = s_recharge_info.GetDataById(buy_id);
				if (data != null)
				{
                    string[] args={data.cost.ToString("#.00"),App.game.multiLangMgr.GetText(data.productdesc),App.game.multiLangMgr.GetText(System.Int32.Parse(data.name))};
                    createOrder.sign = PlatformDefine.formatstring(PlatformDefine.formatstr1, args);
                    Debuger.Log("sign = "+createOrder.sign);
				}
            }
            var byteArr = SysUtil.GetByteFromProtoBuf(createOrder);
            NetMsg netMsgBackDish = new NetMsg(SysUtil.MsgIdSplice(29, 2), byteArr);
            App.game.netMgr.SendMsg(netMsgBackDish);
        }

        public static void ResponseCreateOrder(NetMsg msg)
        {
            CreateOrderResponse createOrderResponse = new CreateOrderResponse();
#if !UNITY_WP8
            createOrderResponse = SysUtil.DeserializeProtobuf<CreateOrderResponse>(msg.Value);
#else
            MemoryStream ms = new MemoryStream(msg.Value);
            createOrderResponse = Serializer.Deserialize<CreateOrderResponse>(ms);
#endif
            if (RechargeBuyFrame.Instance != null)
            {
                RechargeBuyFrame.Instance.HandleCreateOrder(createOrderResponse.order_id, createOrderResponse.diamond,createOrderResponse.sign);
            }
            else if (PrivilegedFrame.Instance != null)
            {
                PrivilegedFrame.Instance.HandleCreateOrder(createOrderResponse.order_id, createOrderResponse.diamond, createOrderResponse.sign);
            }
            else if (ActivityFrame.Instance != null)
            {
                PlatformHelper.PayByID(createOrderResponse.order_id, 10, createOrderResponse.diamond, createOrderResponse.sign);
                ActivityFrame.UnRegister();
                App.game.guiMgr.CloseFrame("Activity");
            }
            ConnectingFrame.EndConnect();
        }

        public static void GetFirstRechargeReward()
        {
            
            ConnectingFrame.StartConnect(string.Empty);
            GetFirstRechargeReward getFirstRechargeReward = new GetFirstRechargeReward();
            var byteArr = SysUtil.GetByteFromProtoBuf(getFirstRechargeReward);
            NetMsg netMsgBackDish = new NetMsg(SysUtil.MsgIdSplice(29, 4), byteArr);
            App.game.netMgr.SendMsg(netMsgBackDish);
        }

        public static void GetFirstRechargeRewardResponse(NetMsg msg)
        {
            GetFirstRechargeRewardResponse getFirstRechargeRewardResponse = new GetFirstRechargeRewardResponse();
#if !UNITY_WP8
            getFirstRechargeRewardResponse = SysUtil.DeserializeProtobuf<GetFirstRechargeRewardResponse>(msg.Value);
#else
            MemoryStream ms = new MemoryStream(msg.Value);
            getFirstRechargeRewardResponse = Serializer.Deserialize<GetFirstRechargeRewardResponse>(ms);
#endif
            if (getFirstRechargeRewardResponse.result)
            {
                if (NewPackageFrame.Instance != null)
                {
                    NewPackageFrame.Instance.CloseUI();
                }
                App.game.localUserData.menuMgr.RemoveMenuList("rechargeGift");
            }

            ConnectingFrame.EndConnect();
        }

        public static void ResponsePrivilegeCardBuy(NetMsg msg)
        {
            PrivilegeCardBuyResponse response = SysUtil.DeserializeProtobuf<PrivilegeCardBuyResponse>(msg.Value);
            if (PrivilegedFrame.Instance != null)
            {
                PrivilegedFrame.Instance.ResponsePrivilegeCardBuy(response.card_id, response.day);
            }
            App.game.localUserData.menuMgr.SetHintInfoByType(HintType.PRIVILEGECARD, 1);
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponsePrivilegeCardBuy");
        }

        //增加的苹果付费回调协议
        public static void RequestApplePay(string bundleid, int receiptid, string receipt)
        {
            Debuger.Log("RequestApplePay");
            string[] str = bundleid.Split('.');
            for (int i = 1; i <= s_recharge_info.GetDataCount(); ++i)
            {
                s_recharge_info.s_recharge_info_data data = s_recharge_info.GetDataById(i);
                if (data != null && data.bundleid.IndexOf(str[str.Length - 1]) >= 0)
                {
                    ApplePay _ApplePay = new ApplePay();
                    _ApplePay.type = PlatformDefine.getPlatform();
                    _ApplePay.buy_id = data.id;
                    _ApplePay.receipt = receipt;
                    _ApplePay.amount = (long)(data.cost * 100);
                    _ApplePay.order_id = receiptid;
                    var byteArr = SysUtil.GetByteFromProtoBuf(_ApplePay);
                    NetMsg netMsgBackDish2 = new NetMsg(SysUtil.MsgIdSplice(29, 6), byteArr);
                    App.game.netMgr.SendMsg(netMsgBackDish2);
                    Debuger.Log("==========Send ApplePay Request::type:" + _ApplePay.type
                                                + "buy_id:" + _ApplePay.buy_id
                                                + "receipt:" + _ApplePay.receipt
                                                + "amount:" + _ApplePay.amount
                                                + "order_id:" + _ApplePay.order_id
                                                + "==================");
                    break;
                }
            }
        }
        public static void ApplePayResponse(NetMsg msg)
        {
            Debuger.Log("ApplePayResponse");
            ApplePayResponse _ApplePayResponse = SysUtil.DeserializeProtobuf<ApplePayResponse>(msg.Value);
            PlatformHelper.ApplePayResponse(_ApplePayResponse.order_id, _ApplePayResponse.result);
        }

        /// <summary>
        ///请求韩国Google Play的支付接口
        /// </summary>
        public static IEnumerator RequestGooglePlayBilling(string argument, System.Action<string> onRespones)
        {
            var requestURL = SysDef.HTTP_KOREA_BILLING_URL;
            var arguments = argument.Split('|');
            Debuger.Log("==============argument:" + argument + "======================");
            Debuger.Log("=============arguments:" + arguments + "======================");
            switch (PlatformDefine.getPlatformID())
            {
                case PlatformDefine.PlatformID.IN_GOOGLE:
                    requestURL += "Google?purchase=" + arguments[0]
                                + "&signature=" + SysUtil.Escape(arguments[1]) + "&" + "type=" + PlatformDefine.getPlatform();
                    break;
                case PlatformDefine.PlatformID.IN_NAVER:
                    requestURL += "KNaver?paymentSeq=" + SysUtil.Escape(arguments[0])
                        + "&" + "type=" + PlatformDefine.getPlatform();
                    break;
                case PlatformDefine.PlatformID.GA_NAVER:
                    requestURL += "KANaver?paymentSeq=" + SysUtil.Escape(arguments[0])
                        + "&" + "type=" + PlatformDefine.getPlatform();
                    break;
                case PlatformDefine.PlatformID.IN_KT:
                case PlatformDefine.PlatformID.GA_KT:
                    requestURL += "KTStore?txid=" + arguments[1]
                               + "&appId=" + arguments[0] + "&signData=" + SysUtil.Escape(arguments[2])
                               + "&" + "type=" + PlatformDefine.getPlatform();
                    break;
                case PlatformDefine.PlatformID.IN_KAKAO:
                case PlatformDefine.PlatformID.GA_KAKAO:
                    requestURL += "KaKao?order_token=" + SysUtil.Escape(arguments[0])
                        + "&" + "type=" + PlatformDefine.getPlatform();
                    break;
                case PlatformDefine.PlatformID.DM_PAYERMAX:
                    requestURL += "Google?purchase=" + arguments[0]
                        + "&signature=" + SysUtil.Escape(arguments[1]) + "&" + "type=" + PlatformDefine.getPlatform();
                    break;
            }
            Debuger.Log("======================Request URL:" + requestURL
                + " ==========================");
            WWW www = new WWW(requestURL);
            yield return www;
            Debuger.Log("====================Response Body:" + www.text
                      + " Response Error:" + www.error + "================");
            if (string.IsNullOrEmpty(www.text))
            {
                Debuger.Log("=====Empty===");
                onRespones("Empty");
                yield break;
            }
            if (!string.IsNullOrEmpty(www.error))
            {
                Debuger.Log("=====Error===");
                onRespones("Error");
                yield break;
            }
            Debuger.Log("========BeforOnResponse===");
            onRespones(www.text);
            Debuger.Log("========AfterOnResponse===");
        }

        /// <summary>
        /// Googleplay苹果商店计费请求的回调
        /// </summary>
        /// <param name="msg"></param>
        public static void GooglePlayBillingResponse(NetMsg msg)
        {
            Debuger.Log("ApplePayResponse");
            GooglePayResponse _ApplePayResponse = SysUtil.DeserializeProtobuf<GooglePayResponse>(msg.Value);
            PlatformHelper.KoreaPayResponse(_ApplePayResponse.order_id, _ApplePayResponse.result);
        }
    }
}
