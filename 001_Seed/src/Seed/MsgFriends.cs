/*
 * Sends friend and KaKao contact requests to the server and applies each reply to whichever UI
 * frames are currently open. Each Send method shows a connecting indicator with
 * ConnectingFrame.StartConnect, fills a contact protobuf request, serializes it with SysUtil, tags
 * it with an id spliced from Msg.contact and the matching contact.Proto value, and hands it to
 * App.game.netMgr. Each Response method deserializes the matching reply type from msg.Value,
 * forwards it to FriendsKrMgr, InviteFriendFrame, TeamMemberInviteFrame or ProfileFrame, and calls
 * ConnectingFrame.EndConnect. The only shared state is friendListRequestType, which
 * SendFriendsList stores so ResponseFriendsList can tell which screen asked for the list.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Seed
{
    /// <summary>
    /// Static-only pairs of request senders and reply handlers for the contact module; each Send
    /// method opens a connecting indicator that its Response handler closes.
    /// </summary>
    class MsgFriends
    {
        /// <summary>
        /// Holds only the most recent request type, so if two list requests of different types
        /// overlap, both replies go to the screen of the later one; a value other than 0 or 1 makes
        /// ResponseFriendsList skip both of those screens.
        /// </summary>
        static int friendListRequestType = 0;    //0:FriendUI_Kr显示列表 1:InviteFriendUI 显示列表
        #region 好友列表
        /// <summary>
        /// page and pagesize are copied unchanged into page_start and page_size, so calling with
        /// only requestType sends 0 for both.
        /// </summary>
        public static void SendFriendsList(int requestType, int page = 0, int pagesize = 0)
        {
            // Stored before sending because the reply arrives later in ResponseFriendsList and
            // carries no request type of its own.
            friendListRequestType = requestType;
            ConnectingFrame.StartConnect(string.Empty);
            contact.FindRoleFriendsByLevel req = new contact.FindRoleFriendsByLevel();
            req.page_start = page;
            req.page_size = pagesize;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(req);
            // The message id joins the contact module id with the specific proto value; every
            // sender in this class builds it the same way, changing only the proto value.
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)Msg.contact, (int)contact.Proto.FIND_ROLE_FRIENDS_BY_LEVEL), bytes);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendFriendsList : " + page + " , " + pagesize);
        }
        /// <summary>
        /// Routes the list to FriendsKrMgr or InviteFriendFrame according to friendListRequestType,
        /// and separately rebuilds the friend rows of TeamMemberInviteFrame whenever that frame is
        /// open.
        /// </summary>
        public static void ResponseFriendsList(NetMsg msg) {
            contact.FindRoleFriendsByLevelResponse res = SysUtil.DeserializeProtobuf<contact.FindRoleFriendsByLevelResponse>(msg.Value);
            if (friendListRequestType == 0)
            {
                if (FriendsKrMgr.Instance != null)
                {
                    FriendsKrMgr.Instance.GetGameFriendsMsgData(res);
                }
            }
            else if (friendListRequestType == 1)
            {
                if (InviteFriendFrame.Instance != null) {
                    InviteFriendFrame.Instance.ExcuteFriendData(res);
                }
            }

            // Runs whatever the request type was, so an open team invite frame is refreshed by any
            // friend list reply.
            if (TeamMemberInviteFrame.Instance != null)
            {
                // Friend rows are cleared first so that a repeated reply replaces the rows instead
                // of appending duplicates.
                TeamMemberInviteFrame.Instance.clearRoles(TeamMemberInvite.roleType.friend);
                int max = res.list.Count;
                for (int i = 0; i < max; i++)
                {
                    // The head icon is derived from the career value only, not from any per-player
                    // picture.
                    string head_icon = CommonTools.GetHeadIcon(res.list[i].career);
                    bool isCanClick = true;
                    //是否变色
                    bool isChange = i % 2 == 0 ? false : true;

                    // Every row is clickable, and the row shading alternates by index: rows 0 and
                    // 2 get isChange false, rows 1 and 3 get true.
                    TeamMemberInviteFrame.Instance.addRoleItem(i, res.list[i].friend_id, head_icon, res.list[i].friend_nick_name, res.list[i].level.ToString(), res.list[i].combat.ToString(), isCanClick, true, isChange, TeamMemberInvite.roleType.friend);
                }
                // Sorting happens once, after all rows are added; the index passed to addRoleItem
                // is the reply order, not the sorted order.
                TeamMemberInviteFrame.Instance.sortRoles();
            }

            // The indicator is closed only after all UI updates, so an exception in them leaves it
            // open.
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseFriendsList : " + res.list.Count);
        }
        #endregion

        #region 加好友
        public static void SendAddFriend(long friend_id)
        {
            ConnectingFrame.StartConnect(string.Empty);
            contact.AddFriend req = new contact.AddFriend();
            req.friend_id = friend_id;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(req);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)Msg.contact, (int)contact.Proto.ADD_FRIEND), bytes);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendAddFriend : " + friend_id);
        }
        /// <summary>
        /// Chooses a reaction from the relation level in the reply and, for APPLY, from whether
        /// friend_id is the local user's own id.
        /// </summary>
        public static void ResponseAddFriend(NetMsg msg) {
            contact.AddFriendResponse res = SysUtil.DeserializeProtobuf<contact.AddFriendResponse>(msg.Value);
            Debuger.Log("ResponseAddFriend : " + res.friendInfo.friend_id + " , " + res.friendInfo.relation_level);
            // For APPLY about another player, FriendsKrMgr records the application; when friend_id
            // equals the local user, only the friend menu hint is raised.
            if (res.friendInfo.relation_level == contact.RelationLevel.APPLY) // 0 ：等待加好友            
            {
                if (res.friendInfo.friend_id != App.game.localUserData.UserID)
                {
                    if (FriendsKrMgr.Instance != null) {
                        FriendsKrMgr.Instance.ApplyGameFriend(res);
                    }
                }
                else
                {//		申请的玩家返回  
                    App.game.localUserData.menuMgr.SpecialMenuHint("friend", true);
                }
            }
            else if (res.friendInfo.relation_level == contact.RelationLevel.WAIT || (res.friendInfo.relation_level == contact.RelationLevel.APPLY && res.friendInfo.friend_id == App.game.localUserData.UserID)) // 2:已加好友；0 ：等待加好友                                    被申请的玩家 处理 
            {
                // For WAIT, nothing is passed to FriendsKrMgr; only the friend menu hint is
                // raised.
                App.game.localUserData.menuMgr.SpecialMenuHint("friend", true);
            }
            else if (res.friendInfo.relation_level == contact.RelationLevel.PASS) // 1:通过好友申请
            {
                // For PASS, FriendsKrMgr handles the accepted application.
                if (FriendsKrMgr.Instance != null) {
                    FriendsKrMgr.Instance.PassApplyGameFriend(res);
                }
            }
            // Called for every relation level, including any that match none of the branches
            // above.
            ConnectingFrame.EndConnect();
        }
        #endregion

        #region 删除好友
        public static void SendDeleteFriend(long friend_id)
        {
            ConnectingFrame.StartConnect(string.Empty);
            contact.DelFriend req = new contact.DelFriend();
            req.friend_id = friend_id;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(req);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)Msg.contact, (int)contact.Proto.DEL_FRIEND), bytes);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendDeleteFriend : " + friend_id);
        }
        /// <summary>
        /// The indicator is closed before the reply is deserialized, so it closes even if
        /// deserialization throws.
        /// </summary>
        public static void ResponseDeleteFriend(NetMsg msg) {
            ConnectingFrame.EndConnect();
            contact.DelFriendResponse res = SysUtil.DeserializeProtobuf<contact.DelFriendResponse>(msg.Value);
            Debuger.Log("ResponseDeleteFriend : " + res.friend_id);
            if (FriendsKrMgr.Instance != null) {
                FriendsKrMgr.Instance.DeletGameFriend(res);
            }
            if (ProfileFrame.Instance != null) {
                // The buttons are hidden and shown by scaling them: zero scale hides Delete, unit
                // scale shows Add again.
                Profile.Instance.Trans_DelFriendButton.localScale = UnityEngine.Vector3.zero;
                Profile.Instance.Trans_AddFriendButton.localScale = UnityEngine.Vector3.one;
                // The tip text comes from multiLangMgr by numeric id, so its wording depends on
                // the current language table.
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700625, null));  //成功删除好友
            }
        }
        #endregion

        #region 拒绝好友申请
        public static void SendRefuseFriend(long friend_id)
        {
            ConnectingFrame.StartConnect(string.Empty);
            contact.Refuse req = new contact.Refuse();
            req.target_id = friend_id;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(req);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)Msg.contact, (int)contact.Proto.REFUSE), bytes);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendRefuseFriend : " + friend_id);
        }
        /// <summary>
        /// Passes the refusal to FriendsKrMgr when it exists, then resets an open profile view to
        /// the local user's own profile.
        /// </summary>
        public static void ResponseRefuseFriend(NetMsg msg) {
            contact.RefuseResponse res = SysUtil.DeserializeProtobuf<contact.RefuseResponse>(msg.Value);
            if (FriendsKrMgr.Instance != null) {
                FriendsKrMgr.Instance.RefuseApplyGameFriend(res);
            }
            if (ProfileFrame.Instance != null)
            {
                Profile.Instance.IsOtherUser(false);//看别人的界面返回之后变回自己的界面
                ProfileFrame.Instance.role_relation = -1;//切换到自己的界面之后，把玩家与该角色的关系改变一下
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseRefuseFriend : ");
        }
        #endregion

        #region 根据名字搜索玩家
        /// <summary>
        /// The search string is sent exactly as given, with no trimming or length check here.
        /// </summary>
        public static void SendSearchFriend(string str)
        {
            ConnectingFrame.StartConnect(string.Empty);
            contact.SearchFriend req = new contact.SearchFriend();
            req.str = str;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(req);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)Msg.contact, (int)contact.Proto.SEARCH_FRIEND), bytes);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendSearchFriend");
        }
        public static void ResponseSearchFriend(NetMsg msg) {
            contact.SearchFriendResponse res = SysUtil.DeserializeProtobuf<contact.SearchFriendResponse>(msg.Value);
            // Unlike the add and delete handlers, this one does not check FriendsKrMgr.Instance
            // before using it.
            FriendsKrMgr.Instance.SearchPlayer(res);
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseSearchFriend");
        }
        #endregion

        #region 查找在线与非在线KaKao好友
        /// <summary>
        /// The ids are copied one by one, in list order, into the repeated kakao_ids field; an
        /// empty list sends a request with no ids.
        /// </summary>
        public static void SendFindKaKao(List<string> idList)
        {
            ConnectingFrame.StartConnect(string.Empty);
            contact.FindKaKao req = new contact.FindKaKao();
            for (int i = 0; i < idList.Count; i++)
            {
                req.kakao_ids.Add(idList[i]);
            }
            byte[] bytes = SysUtil.GetByteFromProtoBuf(req);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)Msg.contact, (int)contact.Proto.FIND_KA_KAO), bytes);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendFindKaKao");
        }
        public static void ResponseFindKaKao(NetMsg msg) {
            contact.FindKaKaoResponse res = SysUtil.DeserializeProtobuf<contact.FindKaKaoResponse>(msg.Value);
            // The whole reply is handed to FriendsKrMgr, which sorts the KaKao friends into online
            // and offline.
            FriendsKrMgr.Instance.GetKakaoFriendsMsgData(res);
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseFindKaKao");
        }
        #endregion

        #region 开启KaKao邀请活动
        /// <summary>
        /// The request carries no fields; the server is expected to know which player is asking.
        /// </summary>
        public static void SendKaKaoInvitation()
        {
            ConnectingFrame.StartConnect(string.Empty);
            contact.KaKaoInvitation req = new contact.KaKaoInvitation();
            byte[] bytes = SysUtil.GetByteFromProtoBuf(req);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)Msg.contact, (int)contact.Proto.KA_KAO_INVITATION), bytes);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendKaKaoInvitation");
        }
        public static void ResponseKaKaoInvitation(NetMsg msg) {
            contact.KaKaoInvitationResponse res = SysUtil.DeserializeProtobuf<contact.KaKaoInvitationResponse>(msg.Value);
            // The reply with the invitation activity data is handed to FriendsKrMgr unchanged.
            FriendsKrMgr.Instance.GetKakaoPlayerMsgData(res);
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseKaKaoInvitation");
        }
        #endregion

        #region 领取KaKao邀请奖励
        /// <summary>
        /// numb is copied unchanged into the request's number field, which picks the invitation
        /// reward to claim.
        /// </summary>
        public static void SendKaKaoInvitationGiftGet(int numb)
        {
            ConnectingFrame.StartConnect(string.Empty);
            contact.KaKaoInvitationGiftGet req = new contact.KaKaoInvitationGiftGet();
            req.number = numb;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(req);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)Msg.contact, (int)contact.Proto.KA_KAO_INVITATION_GIFT_GET), bytes);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendKaKaoInvitationGiftGet");
        }
        public static void ResponseKaKaoInvitationGiftGet(NetMsg msg) {
            contact.KaKaoInvitationGiftGetResponse res = SysUtil.DeserializeProtobuf<contact.KaKaoInvitationGiftGetResponse>(msg.Value);
            FriendsKrMgr.Instance.GetApplyKakaoReward(res);
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseKaKaoInvitationGiftGet");
        }
        #endregion

        #region KaKao邀请玩家
        /// <summary>
        /// A single KaKao id is sent; to invite several players, call this once for each.
        /// </summary>
        public static void SendKaKaoInvitationToRole(string kakaoId)
        {
            ConnectingFrame.StartConnect(string.Empty);
            contact.KaKaoInvitationToRole req = new contact.KaKaoInvitationToRole();
            req.kakao_id = kakaoId;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(req);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)Msg.contact, (int)contact.Proto.KA_KAO_INVITATION_TO_ROLE), bytes);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendKaKaoInvitationToRole");
        }
        /// <summary>
        /// The reply is deserialized but not passed on; FriendsKrMgr is only told that the
        /// invitation was answered.
        /// </summary>
        public static void ResponseKaKaoInvitationToRole(NetMsg msg) {
            contact.KaKaoInvitationToRoleReponse res = SysUtil.DeserializeProtobuf<contact.KaKaoInvitationToRoleReponse>(msg.Value);
            FriendsKrMgr.Instance.ApplyKakaoFriendToGameResponse();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseKaKaoInvitationToRole");
        }
        #endregion

        #region KaKao赠送礼物
        /// <summary>
        /// Like SendFindKaKao, the ids are copied in order into the repeated ids field.
        /// </summary>
        public static void SendKaKaoGiveGift(List<string> idList)
        {
            ConnectingFrame.StartConnect(string.Empty);
            contact.KaKaoGiveGift req = new contact.KaKaoGiveGift();
            for (int i = 0; i < idList.Count; i++)
            {
                req.ids.Add(idList[i]);
            }
            byte[] bytes = SysUtil.GetByteFromProtoBuf(req);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)Msg.contact, (int)contact.Proto.KA_KAO_GIVE_GIFT), bytes);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendKaKaoGiveGift");
        }
        /// <summary>
        /// FriendsKrMgr.GiveGiftResponse receives no data from the reply.
        /// </summary>
        public static void ResponseKaKaoGiveGift(NetMsg msg) {
            contact.KaKaoGiveGiftResponse res = SysUtil.DeserializeProtobuf<contact.KaKaoGiveGiftResponse>(msg.Value);
            FriendsKrMgr.Instance.GiveGiftResponse();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseKaKaoGiveGift");
        }
        #endregion

        #region KaKao领取礼物
        /// <summary>
        /// The ids are copied in order into the repeated ids field; an empty list sends a request
        /// with no ids.
        /// </summary>
        public static void SendKaKaoGetGift(List<string> idList)
        {
            ConnectingFrame.StartConnect(string.Empty);
            contact.KaKaoGetGift req = new contact.KaKaoGetGift();
            for (int i = 0; i < idList.Count; i++)
            {
                req.ids.Add(idList[i]);
            }
            byte[] bytes = SysUtil.GetByteFromProtoBuf(req);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)Msg.contact, (int)contact.Proto.KA_KAO_GET_GIFT), bytes);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendKaKaoGetGift");
        }
        /// <summary>
        /// As with giving gifts, FriendsKrMgr is only told that the reply arrived; the deserialized
        /// reply is not used here.
        /// </summary>
        public static void ResponseKaKaoGetGift(NetMsg msg) {
            contact.KaKaoGetGiftResponse res = SysUtil.DeserializeProtobuf<contact.KaKaoGetGiftResponse>(msg.Value);
            FriendsKrMgr.Instance.GetGiftResponse();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseKaKaoGetGift");
        }
        #endregion
    }
}
