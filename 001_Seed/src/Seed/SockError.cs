/*
 * Tracks ping state in static fields and reacts to socket errors by logging them and flagging the
 * net manager to disconnect. Each incoming ping clears the counters. A ping request is answered
 * with is_response set, while a ping response restores WaitPingTime to 30.
 */
using UnityEngine;
using System.Net.Sockets;
using System.Timers;
using shared;

namespace Seed
{
    class SockError
    {
        public static float WaitPingTime = 30.0f;
        public static float PingTime = 0.0f;
        public static bool IsPingTime = false;

        public static void SockeErrorHandler(System.Net.Sockets.SocketError error, string ip, int port)
        {
            Debuger.LogError(error + ip + port);
            App.game.netMgr.DisconnectSocket = true;
        }

        public static void SocketPingHandler(NetMsg msg)
        {
            PingTime = 0;
            // Both counters are zeroed on every ping. Only a response sets WaitPingTime back to
            // 30, so after answering a request it stays at 0.
            WaitPingTime = 0;
            IsPingTime = false;

            Ping message = new Ping();
            message = SysUtil.DeserializeProtobuf<Ping>(msg.Value);

            if (message.is_response == false)
            {
                Ping sendMsg = new Ping();
                sendMsg.is_response = true;
                byte[] value = SysUtil.GetByteFromProtoBuf(sendMsg);

                Debuger.LogError("ping");
                NetMsg net_msg = new NetMsg(SysUtil.MsgIdSplice((int)MessageType.NTC_SHARED, (int)MessageDef.NTC_SHARED_PING), value);
                App.game.netMgr.SendMsg(net_msg);
            }
            else
            {
                WaitPingTime = 30.0f;
                IsPingTime = false;
            }


        }
    }
}
