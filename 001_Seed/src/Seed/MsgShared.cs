/*
 * Handles the shared-channel handshake and housekeeping messages: the start handshake with version
 * and data hashes, home-button pause notices, thread reports and server time. SendGameOnStart sets
 * the public key, turns pinging off and stamps the send time. ResponseGameOnStart installs the
 * private key, turns pinging back on, derives a server time offset from the round trip and sets
 * isStartGameServer, which SendPressHome needs before it sends anything. Server time replies feed
 * the device speed check.
 */
using UnityEngine;
using shared;

namespace Seed
{
    class MsgShared
    {
        /// <summary>
        /// Tick stamp of the last start request, used to halve the round trip in
        /// ResponseGameOnStart.
        /// </summary>
        public static long OnStartTime = 0;
        public static void SendGameOnStart()
        {
            OnStart msg = new OnStart();
            
            msg.duid = PlatformHelper.Getdeviceinfo() + "11";
            msg.version = (PlatformDefine.getAppVersion());
            // The database hash is lower-cased before sending.
            msg.db_md5 = (PlatformDefine.fileMd5(DataBaseMgr.dbPath + "static.db").ToLower());
            msg.dll_md5 = (PlatformDefine.encrypt);
            msg.platform_id = PlatformDefine.getPlatformID();
            // PlayerPrefs.GetInt returns 0 when the key has never been stored.
            msg.server_id = PlayerPrefs.GetInt("obsidian_server_id");

            byte[] value = SysUtil.GetByteFromProtoBuf(msg);
            NetMsg net_msg = new NetMsg(SysUtil.MsgIdSplice((int)MessageType.NTC_SHARED, (int)MessageDef.NTC_SHARED_DATA_MD5), value);
            App.game.netMgr.ServerSock.SetPublicKey("obsidian");
            Debuger.Log("--------SendGameOnStart SendMsg : " + msg.version + " , " + msg.db_md5 + " , " + msg.dll_md5);
            
            // Pinging stays off until the response installs the private key.
            App.game.netMgr.canPing = false;
            App.game.netMgr.SendMsg(net_msg);
            
            OnStartTime = Timer.NowTicks();
        }

        public static void ResponseGameOnStart(NetMsg msg)
        {
            Debuger.Log("-------ResponseGameOnStart");
            
            OnStartResponse message = new OnStartResponse();
            message = SysUtil.DeserializeProtobuf<OnStartResponse>(msg.Value);
            // A non-empty url replaces the disconnect frame's app link, even when the client is
            // rejected just below.
            if (!string.IsNullOrEmpty(message.url))
            {
                DisconnectFrame.AppUrl = message.url;
            }

            // An unsupported client gets the loading bar closed and a disconnect message. The
            // method returns before keys, pinging and the start flag are set, so SendPressHome
            // stays disabled.
            if (message.support == false)
            {
                SceneMgr.CloseLoadingWithProgressBar();
                DisconnectFrame.ShowMessage(App.game.multiLangMgr.GetText(700539), true);

                return;
            }

            #region tj 数数  登陆   Sign Up Complete
            PlatformHelper.SendTJPlacement("Sign Up Complete");
            #endregion

            // open async for private key
            App.game.netMgr.ServerSock.SetPrivateKey(message.private_key);
            App.game.netMgr.canPing = true;

            // time 
            long now = Timer.NowTicks();
            // The offset assumes the server stamped its time halfway through the round trip, e.g.
            // sent at 1000, received at 1400 and server_time 5000 give 5000 - 1400 + 200 = 3800.
            // The time manager below gets the raw server time without this correction.
            App.game.localUserData.ServerTime = message.server_time - now + (now - OnStartTime) / 2;
            App.game.timeMgr.SetTimeStamp(message.server_time);

            // data sha1
            if (SysUtil.HasValue(message.data_sha1))
            {
                // sha1
                SysDef.STATIC_DATA_SERVER_MD5 = message.data_sha1;
            }

            StartGameServerFlow.isStartGameServer = true;
            App.game.safeMgr.OpenThreadDetction(true);

            Debuger.Log("OpenThreadDetction");
        }

        /// <summary>
        /// Sends nothing until ResponseGameOnStart has set isStartGameServer.
        /// </summary>
        public static void SendPressHome(bool isPause)
        {
            if (!StartGameServerFlow.isStartGameServer)
                return;

            PressHome msg = new PressHome();
            msg.pause = isPause;

            byte[] value = SysUtil.GetByteFromProtoBuf(msg);
            NetMsg net_msg = new NetMsg(SysUtil.MsgIdSplice((int)MessageType.NTC_SHARED, (int)MessageDef.NTC_SHARED_PRESS_HOME), value);
            App.game.netMgr.SendMsg(net_msg);

            Debuger.Log("SendPressHome : " + isPause);
        }

        /// <summary>
        /// The server's reply triggers a city refresh, which SendHomeBack sends only in city
        /// scenes.
        /// </summary>
        public static void ResponsePressHome(NetMsg msg)
        {
            MsgScene.SendHomeBack();
            Debuger.Log("ResponsePressHome");
        }

        public static void SendIllegalThread()
        {
            IlleaglThread msg = new IlleaglThread();

            byte[] value = SysUtil.GetByteFromProtoBuf(msg);
            NetMsg net_msg = new NetMsg(SysUtil.MsgIdSplice((int)MessageType.NTC_SHARED, (int)MessageDef.NTC_SHARED_ILLEAGL_THREAD), value);
            App.game.netMgr.SendMsg(net_msg);

            Debuger.Log("SendIllegalThread");
        }

        public static void ResponseIllegalThread(NetMsg msg)
        {
            IlleaglThreadResponse message = new IlleaglThreadResponse();
            message = SysUtil.DeserializeProtobuf<IlleaglThreadResponse>(msg.Value);

            Debuger.Log("ResponseIllegalThread : " + message.name.Count);
            App.game.safeMgr.AddIllegalThread(message.name);

            // 速度较差的机器加长判定时间
            if (SysUtil.HasValue(message.server_time_interval))
            {
                App.game.safeMgr.deviceSpeed.JudgeValue = message.server_time_interval;
            }
        }

        public static void SendServerTime()
        {
            ServerTime msg = new ServerTime();

            byte[] value = SysUtil.GetByteFromProtoBuf(msg);
            NetMsg net_msg = new NetMsg(SysUtil.MsgIdSplice((int)MessageType.NTC_SHARED, (int)MessageDef.NTC_SHARED_SERVER_TIME), value);
            App.game.netMgr.SendMsg(net_msg);

            Debuger.Log("SendServerTime");
        }

        public static void ResponseServerTime(NetMsg msg)
        {
            ServerTimeResponse message = new ServerTimeResponse();
            message = SysUtil.DeserializeProtobuf<ServerTimeResponse>(msg.Value);

            // The server time is divided by 1000 before it is stored, e.g. 5000 becomes 5, while
            // the speed check below gets the undivided value.
            MsgActivities.currentTime = message.time / 1000;
            Debuger.Log("ResponseServerTime : " + message.time);

            // 检测设备状态
            App.game.safeMgr.deviceSpeed.CheckSpeed(message.time);
        }
    }
}
