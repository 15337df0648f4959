/*
 * Sends a wing upgrade request under Packages.Wing with sub-id 2 while the connecting overlay is
 * open; the reply handler notifies WingFrame, then ends the overlay.
 */
using UnityEngine;
using wing;

namespace Seed
{
    class MsgWing
    {
        public static void SendWingUpgrade()
        {
            ConnectingFrame.StartConnect(string.Empty);

            var request = new WingUpgrade();

            byte[] body = SysUtil.GetByteFromProtoBuf(request);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)Packages.Wing, 2), body);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendWingUpgrade");
        }

        public static void ResponseWingUpgrade(NetMsg msg)
        {  
            var response = SysUtil.DeserializeProtobuf<WingUpgradeResponse>(msg.Value);
            // The response body is deserialized but not passed on.
            WingFrame.Instance.ResponseWingUpgrade();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseWingUpgrade");
        }       
    }
}
