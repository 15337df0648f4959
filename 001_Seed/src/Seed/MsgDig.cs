/*
 * Sends the pet dig requests to the server and applies the replies to the dig UI. Each Send method
 * opens ConnectingFrame, serializes an empty or filled protobuf request, and sends it under an id
 * from SysUtil.MsgIdSplice(16, n). The matching Response deserializes msg.Value, hands the data to
 * DigMgr.Instance or DigFrame, and closes ConnectingFrame.
 */
using pet;
namespace Seed
{
    internal class MsgDig
    {
        public MsgDig()
        {
        }
        public static void SendFindDig()
        {
            ConnectingFrame.StartConnect(string.Empty);
            FindDig findDig = new FindDig();
            byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(findDig);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(16, 38), byteFromProtoBuf);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendFindDig");
        }
        /// <summary>
        /// Registers and shows the Dig frame before DigMgr.Instance.Init fills it from the reply.
        /// It then closes any open BattleActivity or ActivityList frame, so that the dig view
        /// replaces them.
        /// </summary>
        public static void ResponseFindDig(NetMsg msg)
        {
            FindDigResponse findDigResponse = SysUtil.DeserializeProtobuf<FindDigResponse>(msg.Value);
            DigFrame.Register();
            App.game.guiMgr.ShowFrame("Dig",false);
            DigMgr.Instance.Init(findDigResponse);
            if (BattleActivityFrame.Instance != null)
            {
                App.game.guiMgr.sendEvnet("BattleActivity_Close",string.Empty);
            }
            if (ActivityListFrame.Instance != null)
            {
                ActivityListFrame.Instance.close();
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseFindDig");
        }
        public static void SendReceiveDig()
        {
            ConnectingFrame.StartConnect(string.Empty);
            ReceiveDig receiveDig = new ReceiveDig();
            byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(receiveDig);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(16, 42), byteFromProtoBuf);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendReceiveDig");
        }
        /// <summary>
        /// After the reward is shown, a "dig" tip is added to BattleActivityLogic using the
        /// configured maximum treasure time. A non-numeric config value makes int.Parse throw
        /// before ConnectingFrame is closed.
        /// </summary>
        public static void ResponseReceiveDig(NetMsg msg)
        {
            ReceiveDigResponse receiveDigResponse = SysUtil.DeserializeProtobuf<ReceiveDigResponse>(msg.Value);
            DigMgr.Instance.ShowReward(receiveDigResponse);
            BattleActivityLogic.Instance.AddTip("dig", int.Parse(SysDef.GetConfig("pet_treasure_time_max")), true);
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseReceiveDig");
        }
        /// <summary>
        /// Sends which pet to assign and the position it goes in.
        /// </summary>
        public static void SendSetDig(int petId, int petPos)
        {
            ConnectingFrame.StartConnect(string.Empty);
            SetDig setDig = new SetDig();
            setDig.pet_id = petId;
            setDig.pet_position = petPos;
            byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(setDig);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(16, 40), byteFromProtoBuf);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendSetDig");
        }
        /// <summary>
        /// The returned time is stored and the frame's timer is enabled only while DigFrame is
        /// open; otherwise the time is dropped. ConnectingFrame is closed in either case.
        /// </summary>
        public static void ResponseSetDig(NetMsg msg)
        {
            SetDigResponse setDigResponse = SysUtil.DeserializeProtobuf<SetDigResponse>(msg.Value);
            if (DigFrame.Instance != null)
            {
                DigFrame.Instance.timeFlag = true;
                DigMgr.Instance.time = setDigResponse.time;
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseSetDig");
        }
    }
}
