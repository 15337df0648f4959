/*
 * Runs the client side of the crossgate messages under module 33. Most Send methods start the
 * connecting indicator, serialize a protobuf request that is usually empty, and send it through
 * netMgr under an id built by MsgIdSplice(33, n). The matching Response method deserializes the
 * reply, updates PassMgr, PassShopMgr, the GUI or the scene, and then ends the indicator. The
 * static shopInit field carries a flag from SendFindShop to ResponseFindShop, so each FindShop
 * reply is read with the flag set by the most recent request.
 */
using UnityEngine;
using ProtoBuf;
using crossgate;
using profile;

namespace Seed
{
    class MsgPass
    {
        //puppet MsgName = FindCrossGate
        public static void SendFindCrossGate()
        {
            //请求完成之前菊花转个不停
            ConnectingFrame.StartConnect(string.Empty);
            FindCrossGate _FindCrossGate = new FindCrossGate();
            var _Buf = SysUtil.GetByteFromProtoBuf(_FindCrossGate);
            // Sub-id 1 goes with module 33; the other requests here use sub-ids 3, 5, 8, 10, 12,
            // 14 and 18, so a new message needs an id not already in that list.
            NetMsg _NetMsg = new NetMsg(SysUtil.MsgIdSplice(33, 1), _Buf);
            App.game.netMgr.SendMsg(_NetMsg);
            Debuger.Log("SnedFindCrossGate");
        }
        //puppet MsgName = ResponseFindCrossGate
        public static void ResponseFindCrossGate(NetMsg msg)
        {
            // The reply's cross_info is the only field used, and it fills PassMgr after the frame
            // is opened.
            var _Response = SysUtil.DeserializeProtobuf<FindCrossGateResponse>(msg.Value);
            //成功打开界面
            PassFrame.Register();
            // Register runs before ShowFrame("Pass"), and PassMgr.Init runs after the frame is
            // shown, so the frame exists when the manager receives its data.
            App.game.guiMgr.ShowFrame("Pass", false);
            PassMgr.Instance.Init(_Response.cross_info);
            //得到响应，切换菊花转动状态
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseFindCrossGate");
        }
        //puppet MsgName = ResetGate
        public static void SendResetGate()
        {
            //请求完成之前菊花转个不停
            ConnectingFrame.StartConnect(string.Empty);
            ResetGate _ResetGate = new ResetGate();
            var _Buf = SysUtil.GetByteFromProtoBuf(_ResetGate);
            NetMsg _NetMsg = new NetMsg(SysUtil.MsgIdSplice(33, 3), _Buf);
            App.game.netMgr.SendMsg(_NetMsg);
            Debuger.Log("SendResetGate");
        }
        //puppet MsgName = ResponseResetGate
        public static void ResponseResetGate(NetMsg msg)
        {
            var _Response = SysUtil.DeserializeProtobuf<ResetGateResponse>(msg.Value);
            // Unlike ResponseFindCrossGate, this only resets PassMgr with the new cross_info and
            // opens no frame.
            PassMgr.Instance.Reset(_Response.cross_info);
            //得到响应，切换菊花转动状态
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseResetGate");
        }
        //puppet MsgName = SendCrossAttack
        public static void SendCrossAttack()
        {
            //请求完成之前菊花转个不停
            ConnectingFrame.StartConnect(string.Empty);
            crossgate.CrossAttack _CrossAttack = new CrossAttack();
            var _Buf = SysUtil.GetByteFromProtoBuf(_CrossAttack);
            NetMsg _NetMsg = new NetMsg(SysUtil.MsgIdSplice(33, 5), _Buf);
            App.game.netMgr.SendMsg(_NetMsg);
            Debuger.Log("SendCrossAttack");
        }
        //puppet MsgName = ResponseCrossAttack
        public static void ResponseCrossAttack(NetMsg msg)
        {
            var _Response = SysUtil.DeserializeProtobuf<CrossAttackResponse>(msg.Value);
            //退出当前场景（城镇，野外）
            if (App.game.sceneMgr.State is NpcSceneState)
            {
                // The map id is saved only when leaving an NpcSceneState; from any other state,
                // SceneLastNpcMapId keeps its earlier value.
                NpcSceneState state = App.game.sceneMgr.State as NpcSceneState;
                App.game.sceneMgr.SceneLastNpcMapId = state.MapId;
            }

            //进入通天塔场景
            SceneState sceneState = new PassSceneState(s_scene_list.GetDataById(_Response.scene_id).scene, App.game.sceneMgr);
            (sceneState as PassSceneState).MapID = _Response.scene_id;

            //得到响应，切换菊花转动状态
            ConnectingFrame.EndConnect();
            // EndConnect runs before enterScene; the new PassSceneState is built from the
            // s_scene_list entry for scene_id, and MapID is set to that same scene_id.
            App.game.sceneMgr.enterScene(sceneState);
            Debuger.Log("ResponseCrossAttack");
        }
        //puppet MsgName = FindShop
        private static bool shopInit = false;
        /// <summary>
        /// The flag is stored in shopInit for ResponseFindShop to read. For example,
        /// SendFindShop(true) makes the reply open the "PassShop" frame and then Init it, while the
        /// default false only refreshes PassShopMgr.
        /// </summary>
        public static void SendFindShop(bool shopInitFlag = false)
        {
            //请求完成之前菊花转个不停
            ConnectingFrame.StartConnect(string.Empty);
            FindShop _FindShop = new FindShop();
            shopInit = shopInitFlag;
            var _Buf = SysUtil.GetByteFromProtoBuf(_FindShop);
            NetMsg _NetMsg = new NetMsg(SysUtil.MsgIdSplice(33, 8), _Buf);
            App.game.netMgr.SendMsg(_NetMsg);
            Debuger.Log("SendFindShop");
        }
        //puppet MsgName = ResponseFindShop
        public static void ResponseFindShop(NetMsg msg)
        {
            var _Response = SysUtil.DeserializeProtobuf<FindShopResponse>(msg.Value);
            //成功打开界面
            if (shopInit)
            {
                PassShopFrame.Register();
                App.game.guiMgr.ShowFrame("PassShop", false);
            }
            // Init runs whether or not the frame was opened, and receives both the shop ids and
            // the number from the reply.
            PassShopMgr.Instance.Init(_Response.shop_ids, _Response.number);

            //得到响应，切换菊花转动状态
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseFindShop");
        }
        //puppet MsgName = ResetShop
        public static void SendResetShop()
        {
            //请求完成之前菊花转个不停
            ConnectingFrame.StartConnect(string.Empty);
            crossgate.ResetShop _ResetShop = new ResetShop();
            var _Buf = SysUtil.GetByteFromProtoBuf(_ResetShop);
            NetMsg _NetMsg = new NetMsg(SysUtil.MsgIdSplice(33, 10), _Buf);
            App.game.netMgr.SendMsg(_NetMsg);
            Debuger.Log("SendResetShop");
        }
        //puppet MsgName = ResponseResetShop
        public static void ResponseResetShop(NetMsg msg)
        {
            var _Response = SysUtil.DeserializeProtobuf<ResetShopResponse>(msg.Value);
            //商品信息变更，刷新界面
            PassShopMgr.Instance.UpdateItem(_Response.shop_ids);
            //得到响应，切换菊花转动状态
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseResetShop");
        }
        //puppet MsgName = BuyShop
        public static void SendBuyShop(int shopId)
        {
            //请求完成之前菊花转个不停
            ConnectingFrame.StartConnect(string.Empty);
            crossgate.BuyShop _BuyShop = new BuyShop();
            // This is the only request here that carries data: the id of the item to buy.
            _BuyShop.shop_id = shopId;
            var _Buf = SysUtil.GetByteFromProtoBuf(_BuyShop);
            NetMsg _NetMsg = new NetMsg(SysUtil.MsgIdSplice(33, 12), _Buf);
            App.game.netMgr.SendMsg(_NetMsg);
            Debuger.Log("SendBuyShop");
        }
        //puppet MsgName = ResponseBuyShop
        public static void ResponseBuyShop(NetMsg msg)
        {
            var _Response = SysUtil.DeserializeProtobuf<BuyShopReponse>(msg.Value);

            // BuyItem takes nothing from the reply; the deserialized response is not read.
            PassShopMgr.Instance.BuyItem();

            //得到响应，切换菊花转动状态
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseBuyShop");
        }
        //puppet MsgName = ReceiveGate
        public static void SendReceiveGate()
        {
            //请求完成之前菊花转个不停
            ConnectingFrame.StartConnect(string.Empty);
            ReceiveGate _ReceiveGate = new ReceiveGate();
            var _Buf = SysUtil.GetByteFromProtoBuf(_ReceiveGate);
            NetMsg _NetMsg = new NetMsg(SysUtil.MsgIdSplice(33, 14), _Buf);
            App.game.netMgr.SendMsg(_NetMsg);
            Debuger.Log("SendReceiveGate");
        }
        //puppet MsgName = ResponseReceiveGate
        public static void ResponseReceiveGate(NetMsg msg)
        {
            var _Response = SysUtil.DeserializeProtobuf<ReceiveGateResponse>(msg.Value);
            // The whole response is handed to ShowReward rather than single fields.
            PassMgr.Instance.ShowReward(_Response);
            //得到响应，切换菊花转动状态
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseReceiveGate");
        }
        //puppet MsgName = ResponseFinishGateAttack
        public static void ResponseFinishGateAttack(NetMsg msg)
        {
            var _Response = SysUtil.DeserializeProtobuf<FinishGateAttackResponse>(msg.Value);
            // A win registers and shows the "PassWin" frame and passes it the response. A loss
            // clears MsgPVE.g_MsgPveIsWin and sets pveLost before the battle accounts frame is
            // shown.
            if (_Response.win)
            {
                PassWinFrame.Register();
                App.game.guiMgr.ShowFrame("PassWin", false);
                PassWinFrame.Instance.ShowFrame(_Response);
            }
            else
            {
                MsgPVE.g_MsgPveIsWin = false;
                App.game.localUserData.pveLost = true;
                BattleAccountsFrame.Register();
                BattleAccountsFrame.Instance.ShowFrame();
            }
            // Unlike the other handlers, this one neither starts nor ends the connecting
            // indicator.
            Debuger.Log("ResponseFinishGateAttack");
        }
        //puppet MsgName = SendLeave
        public static void SendLeave(bool isShow)
        {
            // With isShow false the leave request is sent without the indicator, but ResponseLeave
            // still calls EndConnect.
            if (isShow)
            {
                //请求完成之前菊花转个不停
                ConnectingFrame.StartConnect(string.Empty);
            }
            crossgate.Leave _CrossAttack = new crossgate.Leave();
            var _Buf = SysUtil.GetByteFromProtoBuf(_CrossAttack);
            NetMsg _NetMsg = new NetMsg(SysUtil.MsgIdSplice(33, 18), _Buf);
            App.game.netMgr.SendMsg(_NetMsg);
            Debuger.Log("SendLeave");
        }
        //puppet MsgName = ResponseLeave
        public static void ResponseLeave(NetMsg msg)
        {
            var _Response = SysUtil.DeserializeProtobuf<LeaveResponse>(msg.Value);
            //得到响应，切换菊花转动状态
            ConnectingFrame.EndConnect();
            // The response fields are not read; the handler ends the indicator and then calls
            // CommonTools.ReturnToVillage with 6.
            CommonTools.ReturnToVillage(6);
            Debuger.Log("ResponseLeave");
        }
    }
}
