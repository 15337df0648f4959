/*
 * Keeps pending team invitations, one per inviting role id, and turns them into server requests
 * and UI updates. ReceiveInvitation stores each notice, checkRoomList sends the stored rooms to
 * the server, and ShowInvitation takes the returned room list and shows only rooms still held
 * locally, or clears everything when the list is empty. AcceptInvitation remembers the chosen
 * inviter in accept_role_id, and AcceptInvitationSuccess later removes that notice and opens the
 * team frame. Update calls CheckState, which shows the team-request icon again about once per
 * second while any invitation remains; the remove methods hide the icon once none are left.
 */
#region Using directives

using UnityEngine;
using System;
using System.Collections.Generic;
using battle;
using pve;

#endregion

namespace @Seed
{
    public class InviteFriendLogic : LogicModel
    {
        public InviteFriendLogic()
            : base("InviteFriend")
        {

        }

        private static InviteFriendLogic instance = null;
        /// <summary>
        /// Created on first access; the constructor stays public, so other instances can still be
        /// built beside this one.
        /// </summary>
        public static InviteFriendLogic Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new InviteFriendLogic();
                }
                return instance;
            }
        }

        /// <summary>
        /// Keyed by inviter role id, so a second invite from the same role replaces the first
        /// instead of adding another entry.
        /// </summary>
        Dictionary<long, InvitationNotice> invitationDic = new Dictionary<long, InvitationNotice>();
        /// <summary>
        /// Set true by checkRoomList and back to false by ShowInvitation.
        /// </summary>
        public bool check = false;

        public override void Update()
        {
            base.Update();
            CheckState();
        }

        public void checkRoomList()
        {
            check = true;
            MsgTeam.CheckRoomList(getRoomList());
        }

        /// <summary>
        /// Builds one RoomData per stored invitation, copying room id, type and inviter role id, in
        /// dictionary enumeration order.
        /// </summary>
        List<PveMatchRoomList.RoomData> getRoomList()
        {
            List<PveMatchRoomList.RoomData> list = new List<PveMatchRoomList.RoomData>();
            foreach (var pair in invitationDic)
            {
                PveMatchRoomList.RoomData data = new PveMatchRoomList.RoomData();
                data.room_id = pair.Value.roomID;
                data.type = pair.Value.type;
                data.role_id = pair.Value.role_id;
                list.Add(data);
            }
            return list;
        }

        public void ShowInvitation(List<PveMatchRoomList.RoomData> list)
        {
            check = false;
            // The frame is registered and shown before requests are added to it, and only when the
            // list is not empty.
            int count = list.Count;
            if (count > 0)
            {
                App.game.guiMgr.RegisterFrame<InviteRequestFrame>("InviteRequest");
                App.game.guiMgr.ShowFrame("InviteRequest", false);

                for (int i = 0; i < count; i++)
                {
                    // Rooms whose role id is no longer stored are skipped. Only the list's first
                    // entry gets true as the last argument, so if that entry is skipped, no
                    // request gets true.
                    if (invitationDic.ContainsKey(list[i].role_id))
                    {
                        InvitationNotice ivn = invitationDic[list[i].role_id];
                        InviteRequestFrame.Instance.AddRequest(ivn.role_id, ivn.level, ivn.VIP, ivn.career, ivn.nickname, ivn.battle, ivn.map_id, ivn.type, i == 0);
                    }
                }
            }
            else
            {
                // An empty reply shows a tip, drops every stored invitation and hides the request
                // icon.
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000249));
                invitationDic.Clear();
                if (MainCityFuncFrame.Instance != null)
                {
                    MainCityFunc.Instance.TeamRequest.localScale = Vector3.zero;
                }
            }
        }

        //接收通知
        public void ReceiveInvitation(long role_id, int roomid, int career, int level, string nickname, int map_id, int vip, int battle, int type)
        {
            // Remove before Add, because Dictionary.Add throws on a duplicate key; the newest
            // notice wins.
            if (invitationDic.ContainsKey(role_id))
            {
                invitationDic.Remove(role_id);
            }
            InvitationNotice ivn = new InvitationNotice();
            ivn.role_id = role_id;
            ivn.roomID = roomid;
            ivn.career = career;
            ivn.level = level;
            ivn.nickname = nickname;
            ivn.map_id = map_id;
            ivn.VIP = vip;
            ivn.battle = battle;
            ivn.type = type;
            invitationDic.Add(role_id, ivn);
        }

        /// <summary>
        /// Set by AcceptInvitation and read by AcceptInvitationSuccess; it stays 0 or holds the
        /// last inviter if no accept came first.
        /// </summary>
        long accept_role_id = 0;
        //接受邀请
        public void AcceptInvitation(long role_id)
        {
            if (invitationDic.ContainsKey(role_id))
            {
                accept_role_id = role_id;
                InvitationNotice ivn = invitationDic[role_id];
                // Type 0 joins a room after a map check, type 1 replies to the inviter directly,
                // and any other type is treated as an activity type.
                switch (ivn.type)
                {
                    case 0:

                        // Maps that isTargetMapIsSingle accepts are gated by CanJoinTargetMap; the
                        // others by the player's level against the map's titleLevel.
                        if (CounterpartMgr.Instance.isTargetMapIsSingle(ivn.map_id))
                        {
                            if (CommonTools.CanJoinTargetMap(ivn.map_id))
                            {
                                MsgCounterpart.JoinRoom(ivn.roomID);
                            }
                            else
                            {
                                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000116));
                            }
                        }
                        else
                        {
                            titleInfo tInfo = CounterpartMgr.Instance.getTitleInfoByMapID(ivn.map_id);
                            if (App.game.localUserData.Level >= tInfo.titleLevel)
                            {
                                MsgCounterpart.JoinRoom(ivn.roomID);
                            }
                            else
                            {
                                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000385, tInfo.titleLevel.ToString()));
                            }
                        }
                        break;

                    case 1:
                        MsgInviteFriend.SendInviteAccept(role_id);
                        break;

                    default:
                        bool isCross = false;
                        int lv = 0;
                        // When no activity info is found, isCross stays false and the tip reports
                        // level 0. With open_level 30 and player level 25, the tip shows "30" and
                        // no join is sent.
                        string _acitvityInfo = MsgActivities.getJasonAryByType(ivn.type, 0);
                        if (!String.IsNullOrEmpty(_acitvityInfo))
                        {
                            Boomlagoon.JSON.JSONObject obj = Boomlagoon.JSON.JSONObject.Parse(_acitvityInfo);
                            lv = (int)obj.GetNumberOrStr("open_level");
                            isCross = (App.game.localUserData.Level >= lv);
                        }
                        if (isCross)
                        {
                            MsgTeam.JoinRoom(ivn.roomID, (gift.ActivityType)ivn.type,ivn.map_id);
                        }
                        else
                        {
                            ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000372, lv.ToString()));
                        }
                        break;
                }
            }
        }

        //收到加入房间成功消息
        public void AcceptInvitationSuccess(InviteAcceptResponse dataMsg)
        {
            // Depends on accept_role_id from the earlier AcceptInvitation call; this may also hide
            // the request icon if it was the last invitation.
            RemoveInvitation(accept_role_id);

            App.game.guiMgr.UnRegisterFrame("InviteRequest", false);
            App.game.guiMgr.RegisterFrame<InviteFriendFrame>("InviteFriend");
            App.game.guiMgr.ShowFrame("InviteFriend", false);
            InviteFriendFrame.Instance.IsMaster = false;
            InviteFriendFrame.Instance.MapID = dataMsg.map_id;
            // Every member is added, and only the one whose role id equals master_id is flagged as
            // master and supplies MasterName.
            for (int i = 0, len = dataMsg.list.Count; i < len; i++)
            {
                InviteUser user = dataMsg.list[i];
                InviteFriendFrame.Instance.AddMember(user.role_id, user.vip, user.career, user.level, dataMsg.master_id == user.role_id);
                if (dataMsg.master_id == user.role_id)
                {
                    InviteFriendFrame.Instance.MasterName = user.nickname;
                }
            }
        }

        /// <summary>
        /// A missing key is ignored. The icon is hidden only when no invitations remain.
        /// </summary>
        public void RemoveInvitation(long role_id)
        {
            if (invitationDic.ContainsKey(role_id))
            {
                invitationDic.Remove(role_id);
            }
            if (invitationDic.Count == 0 && MainCityFuncFrame.Instance != null)
            {
                MainCityFunc.Instance.TeamRequest.localScale = Vector3.zero;
            }
        }

        public void RemoveAllInvitation()
        {
            invitationDic.Clear();
            if (MainCityFuncFrame.Instance!=null)
            {
                MainCityFunc.Instance.TeamRequest.localScale = Vector3.zero;    
            }
        }

        /// <summary>
        /// Countdown in seconds. It starts at 0, so the icon is shown on the first Update after an
        /// invitation arrives.
        /// </summary>
        float checkcircle = 0;
        void CheckState()
        {
            // The countdown only runs while invitations exist. Once they are cleared it keeps its
            // last value until the next invite.
            if (invitationDic.Count > 0)
            {
                checkcircle -= Time.deltaTime;
                if (checkcircle <= 0)
                {
                    checkcircle = 1;
                    if (MainCityFuncFrame.Instance!=null)
                    {
                        MainCityFunc.Instance.TeamRequest.localScale = Vector3.one;
                    }
                }
            }
        }
    }
}
