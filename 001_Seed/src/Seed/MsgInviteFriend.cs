/*
 * Client side of inviting friends into a dungeon room, using message ids from
 * SysUtil.MsgIdSplice(4, sub-id). Five requests cover creating a room for a map, inviting a
 * friend, accepting an invitation, starting and leaving. All but SendInviteLeave call
 * ConnectingFrame.StartConnect, and their reply handlers call EndConnect. Notice handlers that
 * have no request here leave the indicator alone and only update InviteFriendFrame or
 * InviteFriendLogic when present. Starting the room ends by switching the scene manager to a PVE
 * scene built from the map's table data.
 */
namespace Seed
{
    using System;
    using pve;

    internal class MsgInviteFriend
    {
        public MsgInviteFriend()
        {
        }

        public static void SendInviteCreate(int map_id)
        {
            ConnectingFrame.StartConnect(string.Empty);
            InviteCreate req = new InviteCreate();
            req.map_id = map_id;
            byte[] msg_body = SysUtil.GetByteFromProtoBuf((ProtoBuf.IExtensible)req);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(4, 95), msg_body);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendInviteCreate : " + map_id);
        }

        /// <summary>
        /// Closes CreateRoom if it is open, then registers and shows InviteFriend before touching
        /// its Instance. The local player is made room master, using the map id from the reply, and
        /// added as the first member with the true flag.
        /// </summary>
        public static void ResponseInviteCreate(NetMsg msg)
        {
            InviteCreateResponse respo = SysUtil.DeserializeProtobuf<InviteCreateResponse>(msg.Value);
            Debuger.Log("ResponseInviteCreate : " + respo.map_id);

            if (CreateRoomFrame.Instance != null)
            {
                App.game.guiMgr.UnRegisterFrame("CreateRoom");
            }
            App.game.guiMgr.RegisterFrame<InviteFriendFrame>("InviteFriend");
            App.game.guiMgr.ShowFrame("InviteFriend");
            InviteFriendFrame.Instance.IsMaster = true;
            InviteFriendFrame.Instance.MapID = respo.map_id;
            InviteFriendFrame.Instance.AddMember(App.game.localUserData.UserID, App.game.localUserData.Vip, App.game.localUserData.Career, App.game.localUserData.Level, true);
            ConnectingFrame.EndConnect();
        }

        public static void SendInviteFriend(long friend_id)
        {
            ConnectingFrame.StartConnect(string.Empty);
            InviteFriend req = new InviteFriend();
            req.friend_id = friend_id;
            byte[] msg_body = SysUtil.GetByteFromProtoBuf((ProtoBuf.IExtensible)req);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(4, 97), msg_body);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendInviteFriend");
        }

        /// <summary>
        /// The reply body is not read. It only tells the invite frame that the request succeeded,
        /// if that frame is still open.
        /// </summary>
        public static void ResponseInviteFriend(NetMsg msg)
        {
            if (InviteFriendFrame.Instance != null)
            {
                InviteFriendFrame.Instance.ExcuteRequestSuccess();
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseInviteFriend");
        }

        public static void ResponseInviteNotice(NetMsg msg)
        {
            InviteNotice respo = SysUtil.DeserializeProtobuf<InviteNotice>(msg.Value);
            // respo.role_id is passed twice, the second time cast to int, followed by the constant
            // 1.
            InviteFriendLogic.Instance.ReceiveInvitation(respo.role_id, (int)respo.role_id, respo.career, respo.level, respo.nickname, respo.map_id, respo.vip, respo.combat, 1);
            Debuger.Log("ResponseInviteNotice : " + respo.role_id);
        }

        public static void SendInviteAccept(long role_id)
        {
            ConnectingFrame.StartConnect(string.Empty);
            InviteAccept req = new InviteAccept();
            req.role_id = role_id;
            byte[] msg_body = SysUtil.GetByteFromProtoBuf((ProtoBuf.IExtensible)req);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(4, 0x65), msg_body);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendInviteAccept : " + role_id);
        }

        public static void ResponseInviteAccept(NetMsg msg)
        {
            InviteAcceptResponse respo = SysUtil.DeserializeProtobuf<InviteAcceptResponse>(msg.Value);
            // The whole reply object is handed to InviteFriendLogic.
            InviteFriendLogic.Instance.AcceptInvitationSuccess(respo);
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseInviteAccept : " + respo.map_id);
        }

        public static void ResponseInviteJoinNotice(NetMsg msg)
        {
            InviteJoinNotice respo = SysUtil.DeserializeProtobuf<InviteJoinNotice>(msg.Value);
            Debuger.Log("ResponseInviteJoinNotice : " + respo.user.role_id);
            if (InviteFriendFrame.Instance != null)
            {
                // A joining user is added with the false flag, unlike the creator added in
                // ResponseInviteCreate.
                InviteFriendFrame.Instance.AddMember(respo.user.role_id, respo.user.vip, respo.user.career, respo.user.level, false);
            }
        }

        public static void SendInviteStart()
        {
            ConnectingFrame.StartConnect(string.Empty);
            InviteStart req = new InviteStart();
            byte[] msg_body = SysUtil.GetByteFromProtoBuf((ProtoBuf.IExtensible)req);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(4, 104), msg_body);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendInviteStart");
        }

        public static void ResponseInviteStart(NetMsg msg)
        {
            InviteStartResponse respo = SysUtil.DeserializeProtobuf<InviteStartResponse>(msg.Value);
            Debuger.Log("ResponseInviteStart " + respo.map_id);

            // When leaving an NPC scene, its map id is remembered in SceneLastNpcMapId before the
            // PVE scene replaces it.
            if (App.game.sceneMgr.State is NpcSceneState)
            {
                NpcSceneState state = App.game.sceneMgr.State as NpcSceneState;
                App.game.sceneMgr.SceneLastNpcMapId = state.MapId;
            }

            s_pve_info.s_pve_info_data pveInfo = s_pve_info.GetDataById(respo.map_id);
            // pveInfo.scene is a comma-separated list, and only its first entry is used. For
            // example, "301,302" gives 301, which is both the scene list key and MapID. If the
            // first entry is not an integer, int.Parse throws.
            string[] scenes = pveInfo.scene.Split(',');

            SceneState newState = new PveSceneState(s_scene_list.GetDataById(int.Parse(scenes[0])).scene, App.game.sceneMgr);
            (newState as PveSceneState).MapID = int.Parse(scenes[0]);
            (newState as PveSceneState).DuplicateId = pveInfo.id;

            // The indicator is closed before enterScene so it is not left open across the scene
            // change.
            ConnectingFrame.EndConnect();

            App.game.sceneMgr.enterScene(newState);
        }

        /// <summary>
        /// Leaves the room without calling StartConnect. ResponseInviteLeave removes the member
        /// named in its reply from the invite frame, if that frame is open.
        /// </summary>
        public static void SendInviteLeave()
        {
            InviteLeave req = new InviteLeave();
            byte[] msg_body = SysUtil.GetByteFromProtoBuf((ProtoBuf.IExtensible)req);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(4, 106), msg_body);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendInviteLeave");
        }

        public static void ResponseInviteLeave(NetMsg msg)
        {
            InviteLeaveResponse respo = SysUtil.DeserializeProtobuf<InviteLeaveResponse>(msg.Value);
            Debuger.Log("ResponseInviteLeave : " + respo.role_id);
            if (InviteFriendFrame.Instance != null)
            {
                InviteFriendFrame.Instance.RemoveMember(respo.role_id);
            }
        }
    }
}
