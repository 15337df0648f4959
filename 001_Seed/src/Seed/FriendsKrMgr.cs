/*
 * Keeps the client-side data behind a friends screen with tags: game friends (tag 0), nearby or
 * searched players to add (tag 1), and a list of Kakao friends (tags 2 and 3). Network responses
 * arrive through the public handlers, which rebuild or patch the lists, sort game friends and push
 * freshly built UI item lists to FriendsKr.Instance. Most pushes happen only while
 * FriendsKrFrame.Instance is non-null. Outgoing requests go through MsgFriends. Gift requests
 * leave their target Kakao ids in giftKakaoIdList, and invitation and reward requests store their
 * id or index, because the response handlers read those fields instead of the reply. Each response
 * must therefore arrive before another request of the same kind overwrites them. relationLevel
 * drives display: 1 counts toward the friend limit, 2 shows an item button, and 3 marks players
 * outside the friend list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Seed
{
    public class FriendsKrMgr
    {
        /// <summary>
        /// One game friend or candidate player, filled either from a contact.FriendsInfo message or
        /// from a scene player object. relationLevel and offLineTime decide sort order, icon style
        /// and which list shows it.
        /// </summary>
        public class GameFriendInfo
        {
            public long roleId;
            public string nick = string.Empty;
            public int career;
            public int level;
            public int relationLevel;
            public int fight;
            public int offLineTime;
            public int vip;
        }
        /// <summary>
        /// One Kakao friend. roleId stays 0 until GetKakaoFriendsMsgData finds a game role with
        /// this kakaoId. Entries with roleId 0 appear only in the invite list, and the rest appear
        /// in the Kakao friend list.
        /// </summary>
        public class KakaoFriendInfo
        {
            /// <summary>
            /// Set to true only when a server reply matched this entry, so it is false for friends
            /// without a game role.
            /// </summary>
            public bool sameServer;
            public long roleId;
            public string nick = string.Empty;
            public int career;
            public int level;
            public int relationLevel;
            public int fight;
            public int offLineTime;
            public int vip;
            public Texture kakaoIcon;

            public string kakaoId = string.Empty;
            public string kakaoNick = string.Empty;

            /// <summary>
            /// Seconds left before another gift may be given to this friend. It counts down in
            /// UpdateGiveGiftCountdownTime and TimePausedEvent, and 0 means ready.
            /// </summary>
            public float giveGiftCountdown;

            public bool canGetGift;
            /// <summary>
            /// Set when the invitation reply lists this kakaoId, which disables the invite button
            /// for it.
            /// </summary>
            public bool hadAddToGame;
        }

        /// <summary>
        /// Holds accepted friends (relationLevel 1), pending applications (2) and any other
        /// relation the server sends. Entries with relationLevel 0 are kept here but hidden by
        /// GetGameFriendUIList.
        /// </summary>
        private List<GameFriendInfo> gameFriendList = new List<GameFriendInfo>();
        /// <summary>
        /// Candidate players for tag 1, rebuilt from the scene or from a search reply, never
        /// merged.
        /// </summary>
        private List<GameFriendInfo> gamePlayerList = new List<GameFriendInfo>();

        private List<KakaoFriendInfo> kakaoFriendList = new List<KakaoFriendInfo>();

        /// <summary>
        /// Becomes true on the first selection of tag 0, so later selections reuse the cached list
        /// instead of asking the server again.
        /// </summary>
        private bool initGameFriendList;
        /// <summary>
        /// Kakao id chosen in ApplyKakaoFriendToGame and sent by ApplyKakaoFriendToGameConfirm. The
        /// confirm step has no argument and relies on this value.
        /// </summary>
        public string invitationKakaoId = string.Empty;
        private bool initKakaoFriendList;
        /// <summary>
        /// Gifts already given and the allowed maximum, both taken from the Kakao friend reply.
        /// giveGiftTime is then raised locally in GiveGiftResponse.
        /// </summary>
        private int giveGiftTime;
        private int giveGiftMax;
        /// <summary>
        /// Invitations already sent and the cap read from the friend_invite_max config. The count
        /// is raised locally in ApplyKakaoFriendToGameResponse.
        /// </summary>
        private int applyKakaoFriendTime;
        private int applyKakaoFriendMax;
        /// <summary>
        /// Reward index of the last claim request. The reply handler reads this instead of anything
        /// in the message.
        /// </summary>
        private int getApplyKakaoRewardIndex;

        /// <summary>
        /// Kakao ids of the gift request in flight. GiveGiftResponse and GetGiftResponse walk it
        /// and then clear it, so a new gift request before the reply replaces the ids the reply
        /// will apply to.
        /// </summary>
        private List<string> giftKakaoIdList = new List<string>();

        public FriendsKrMgr()
        {

        }

        private static FriendsKrMgr instance = null;
        /// <summary>
        /// Created on first access. DestoryFriendsKrMgr drops it, so the next access starts with
        /// empty lists, false init flags and zero counters.
        /// </summary>
        public static FriendsKrMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FriendsKrMgr();
                }
                return instance;
            }
        }

        public static void DestoryFriendsKrMgr()
        {
            instance = null;
        }

        /// <summary>
        /// Tells the UI which tag is active, then loads data for that tag: tag 0 requests or reuses
        /// game friends, tag 1 rescans nearby players, and tags 2 and 3 only mark the Kakao list as
        /// initialised.
        /// </summary>
        public void SelectTag(int tagId)
        {
            FriendsKr.Instance.SelectTag(tagId);

            if (tagId == 0)
            {
                if (!initGameFriendList)
                {
                    // The reply is handled by GetGameFriendsMsgData. The flag is set before that
                    // reply arrives, so selecting tag 0 again in the meantime pushes the
                    // still-empty cached list.
                    MsgFriends.SendFriendsList(0, 0, 0);
                    initGameFriendList = true;
                }
                else
                {
                    GameFriendsSort();
                    FriendsKr.Instance.SetMyFriend(GetGameFriendUIList(gameFriendList), GetGameFriendCountStr());
                }
            }
            else if (tagId == 1)
            {
                SetGamePlayerList();
            }
            else if (tagId == 2)
            {
                if (!initKakaoFriendList)
                {
                    initKakaoFriendList = true;
                }
            }
            else if (tagId == 3)
            {
                if (!initKakaoFriendList)
                {
                    initKakaoFriendList = true;
                }
            }
        }

        #region My Friend Tag 0
        /// <summary>
        /// Replaces the whole game friend list with the reply, re-sorts it, and refreshes the UI
        /// only if the frame is open. The data is kept either way for the next tag selection.
        /// </summary>
        public void GetGameFriendsMsgData(contact.FindRoleFriendsByLevelResponse dataMsg)
        {
            gameFriendList.Clear();

            for (int i = 0; i < dataMsg.list.Count; i++)
            {
                gameFriendList.Add(GameFriendCreateByMsg(dataMsg.list[i]));
            }

            GameFriendsSort();

            if (FriendsKrFrame.Instance != null)
            {
                FriendsKr.Instance.SetMyFriend(GetGameFriendUIList(gameFriendList), GetGameFriendCountStr());
            }
        }

        private GameFriendInfo GameFriendCreateByMsg(contact.FriendsInfo msg)
        {
            GameFriendInfo temp = new GameFriendInfo();
            temp.roleId = msg.friend_id;
            temp.nick = msg.friend_nick_name;
            temp.career = msg.career;
            temp.level = msg.level;
            temp.relationLevel = (int)msg.relation_level;
            temp.fight = msg.combat;
            temp.offLineTime = msg.off_line_time;
            temp.vip = msg.vip;

            return temp;
        }

        /// <summary>
        /// Exchange sort: for each position i, every later element that compares greater is swapped
        /// in, so the list ends in descending order of GameFriendCompareFunc. This costs O(n²)
        /// comparisons, which stays small for friend-list sizes.
        /// </summary>
        private void GameFriendsSort()
        {
            for (int i = 0; i < gameFriendList.Count; i++)
            {
                for (int j = i + 1; j < gameFriendList.Count; j++)
                {
                    if (GameFriendCompareFunc(gameFriendList[i], gameFriendList[j]) < 0)
                    {
                        GameFriendInfo temp = gameFriendList[j];
                        gameFriendList[j] = gameFriendList[i];
                        gameFriendList[i] = temp;
                    }
                }
            }
        }

        /// <summary>
        /// Higher relationLevel ranks first, then the smaller offLineTime, and 0 (online) ranks
        /// highest. It never returns 0; equal offLineTime counts as left first, so ties are not
        /// swapped. Example: A(rel 1, off 0), B(rel 2, off 500), C(rel 1, off 3600) sorts to B, A,
        /// C.
        /// </summary>
        private int GameFriendCompareFunc(GameFriendInfo left, GameFriendInfo right)
        {
            if (left.relationLevel > right.relationLevel)
                return 1;
            else if (left.relationLevel < right.relationLevel)
                return -1;

            if (left.offLineTime <= right.offLineTime)
                return 1;
            else
                return -1;
        }

        /// <summary>
        /// Builds UI items for either the friend list or the candidate list. Entries with
        /// relationLevel 0 are skipped. A positive offLineTime selects the gray head icon, the
        /// "cool" background and an offline-time text. Only relationLevel 2 shows the button, so
        /// candidates (3) never show it.
        /// </summary>
        private List<FriendsKrUIInfo.GameFriendItem> GetGameFriendUIList(List<GameFriendInfo> dataList)
        {
            List<FriendsKrUIInfo.GameFriendItem> temp = new List<FriendsKrUIInfo.GameFriendItem>();
            
            for (int i = 0; i < dataList.Count; i++)
            {
                GameFriendInfo rData = dataList[i];

                if (rData.relationLevel == 0)
                    continue;

                FriendsKrUIInfo.GameFriendItem ituemData = new FriendsKrUIInfo.GameFriendItem();
                ituemData.roleId = rData.roleId;
                ituemData.vip = s_vip_info.GetDataById(rData.vip).icon;

                if (rData.offLineTime > 0)
                {
                    ituemData.headIcon = CommonTools.GetHeadGrayIcon(rData.career);
                    ituemData.bg = "room_name_bg_cool";
                    ituemData.notOlTime = GetOffLineTimeText(rData.offLineTime);
                }
                else
                {
                    ituemData.headIcon = CommonTools.GetHeadIcon(rData.career);
                    ituemData.bg = "room_name_bg";
                    ituemData.notOlTime = string.Empty;
                }

                ituemData.name = rData.nick;
                ituemData.lv = "Lv." + rData.level.ToString();
                ituemData.fight = rData.fight.ToString();

                if (rData.relationLevel == 2)
                    ituemData.showButton = true;
                else
                    ituemData.showButton = false;

                temp.Add(ituemData);
            }

            return temp;
        }

        /// <summary>
        /// Produces text like "12/30": accepted friends over the limit that
        /// CommonTools.FriendsNumberLimit gives for the local player's level.
        /// </summary>
        private string GetGameFriendCountStr()
        {
            string temp = string.Empty;
            temp = GetGameFriendCount().ToString() + "/" + CommonTools.FriendsNumberLimit(App.game.localUserData.Level).ToString();
            return temp;
        }
        /// <summary>
        /// Counts only relationLevel 1, so pending applications do not use up the friend limit.
        /// </summary>
        private int GetGameFriendCount()
        {
            int temp = 0;
            for (int i = 0; i < gameFriendList.Count; i++)
            {
                if (gameFriendList[i].relationLevel == 1)
                    temp++;
            }
            return temp;
        }
        public bool hadUntreatedFriend()
        {
            for (int i = 0; i < gameFriendList.Count; i++)
            {
                if (gameFriendList[i].relationLevel == 2)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// time is in seconds. Whole days (time / 86400) win when positive and are capped at 30.
        /// Otherwise whole hours are shown, at least 1. Examples: 200000 → 2 days; 3000000 → 34
        /// days shown as 30; 5400 → 1 hour; 1200 → 0 hours raised to 1.
        /// </summary>
        private string GetOffLineTimeText(int time)
        {
            int day = time / 60 / 60 / 24;
            if(day > 0)
            {
                if (day > 30)
                    day = 30;
                return App.game.multiLangMgr.GetText(700524, new string[] { day.ToString() });
            }

            int hour = time / 60 / 60;
            if (hour == 0)
                hour += 1;
            return App.game.multiLangMgr.GetText(700528, new string[] { hour.ToString() });
        }
                
        /// <summary>
        /// The friend limit is checked here against accepted friends only. At the limit a tip is
        /// shown and no request is sent.
        /// </summary>
        public void SendAddFriend(long roleId)
        {
            int friendNumb = GetGameFriendCount();
            int friendMaxNumb = CommonTools.FriendsNumberLimit(App.game.localUserData.Level);

            if (friendNumb < friendMaxNumb)
            {
                MsgFriends.SendAddFriend(roleId);
            }
            else
            {
                string tip = App.game.multiLangMgr.GetText(700526, null);
                ObtainTipsFrame.AddStringTip(tip);
            }

            
        }

        /// <summary>
        /// Opens the frame's popup for this head: type 2 for an accepted friend (relationLevel 1),
        /// type 1 for any other relation.
        /// </summary>
        public void ClickGameFriendHead(long roleId)
        {
            GameObject ob = FriendsKr.Instance.GetMyFriendsGameObjectByRoleId(roleId);
            GameFriendInfo rData = GetGameFriendInfoByRoleId(roleId);

            if (rData.relationLevel == 1)
            {
                FriendsKrFrame.Instance.SetType(2, roleId, ob);
            }
            else
            {
                FriendsKrFrame.Instance.SetType(1, roleId, ob);
            }
        }

        /// <summary>
        /// Linear scan returning the first entry with this roleId, or null.
        /// </summary>
        private GameFriendInfo GetGameFriendInfoByRoleId(long id)
        {
            for (int i = 0; i < gameFriendList.Count; i++)
            {
                if (gameFriendList[i].roleId == id)
                {
                    return gameFriendList[i];
                }
            }
            return null;
        }

        private void RemoveGameFriendInfoByRoleId(long id)
        {
            GameFriendInfo temp = GetGameFriendInfoByRoleId(id);
            if (temp != null)
            {
                gameFriendList.Remove(temp);
            }
        }

        /// <summary>
        /// Removes the friend locally, updates the item and the count text if the frame is open,
        /// and resets any Kakao entry for the same role to relation 3 so it can be added again.
        /// </summary>
        public void DeletGameFriend(contact.DelFriendResponse dataMsg)
        {
            RemoveGameFriendInfoByRoleId(dataMsg.friend_id);

            if (FriendsKrFrame.Instance != null)
            {
                FriendsKr.Instance.RemoveItemInMyFriend(dataMsg.friend_id);
                FriendsKr.Instance.SetGameFriendNumb(GetGameFriendCountStr());
            }

            UpdateKakaoFriendRelation(dataMsg.friend_id, 3);
        }

        /// <summary>
        /// A known role is promoted to relationLevel 1 without copying other fields from the
        /// message. An unknown role is added from the message. The list is then re-sorted and
        /// redrawn, and the first matching candidate is removed from tag 1 with that list redrawn
        /// as well.
        /// </summary>
        public void PassApplyGameFriend(contact.AddFriendResponse dataMsg)
        {
            GameFriendInfo tempInfo = GetGameFriendInfoByRoleId(dataMsg.friendInfo.friend_id);
            if (tempInfo != null)
            {
                tempInfo.relationLevel = 1;
            }
            else
            {
                gameFriendList.Add(GameFriendCreateByMsg(dataMsg.friendInfo));
            }

            GameFriendsSort();

            if (FriendsKrFrame.Instance != null)
            {
                FriendsKr.Instance.SetMyFriend(GetGameFriendUIList(gameFriendList), GetGameFriendCountStr());
            }

            //////////////同服改变好友关系
            UpdateKakaoFriendRelation(dataMsg.friendInfo.friend_id, (int)dataMsg.friendInfo.relation_level);

            for (int i = 0; i < gamePlayerList.Count; i++)
            {
                if (gamePlayerList[i].roleId == dataMsg.friendInfo.friend_id)
                {
                    gamePlayerList.RemoveAt(i);

                    if (FriendsKrFrame.Instance != null)
                        FriendsKr.Instance.SetAddFriend(GetGameFriendUIList(gamePlayerList), App.game.localUserData.UserID.ToString());

                    break;
                }
            }
        }

        /// <summary>
        /// The refused role comes from FriendsKrFrame.Instance.RefuseId, not from dataMsg, so a reply
        /// that arrives after the frame has closed changes nothing.
        /// </summary>
        public void RefuseApplyGameFriend(contact.RefuseResponse dataMsg)
        {
            if (FriendsKrFrame.Instance != null)
            {
                RemoveGameFriendInfoByRoleId(FriendsKrFrame.Instance.RefuseId);
                FriendsKr.Instance.RemoveItemInMyFriend(FriendsKrFrame.Instance.RefuseId);
            }
        }

        #endregion

        #region Add Friend Tag 1
        /// <summary>
        /// Rebuilds candidates from ObjectContainer.playerObjects. A player qualifies with a
        /// positive serverId and objectType 1, and must be neither the local user nor already in
        /// gameFriendList under any relation. Adding is allowed while the count is at most 10, and
        /// the loop stops once it exceeds 10, so the list ends with at most 11 entries.
        /// </summary>
        public void SetGamePlayerList()
        {
            gamePlayerList.Clear();

            foreach (var rObj in ObjectContainer.playerObjects.Values)
            {
                PlayerObject rPlayerObject = (PlayerObject)rObj;

                if (rPlayerObject.actorData.serverId > 0 && rPlayerObject.actorData.objectType == 1
                    && GetGamePlayerCount() <= 10
                    && rPlayerObject.actorData.serverId != App.game.localUserData.UserID
                    && GetGameFriendInfoByRoleId(rPlayerObject.actorData.serverId) == null)
                {
                    GameFriendInfo temp = new GameFriendInfo();
                    temp.roleId = rPlayerObject.actorData.serverId;
                    temp.nick = rPlayerObject.actorData.name;
                    temp.career = rPlayerObject.actorData.Career;
                    temp.vip = rPlayerObject.actorData.viplevel;
                    temp.level = rPlayerObject.actorData.Level;
                    // Relation 3 keeps these entries visible in GetGameFriendUIList, which hides
                    // 0, while keeping the button off, which needs 2.
                    temp.relationLevel = 3;
                    gamePlayerList.Add(temp);
                }

                if (GetGamePlayerCount() > 10)
                    break;
            }

            if (FriendsKrFrame.Instance != null)
                FriendsKr.Instance.SetAddFriend(GetGameFriendUIList(gamePlayerList), App.game.localUserData.UserID.ToString());
        }

        private int GetGamePlayerCount()
        {
            return gamePlayerList.Count;
        }

        /// <summary>
        /// Records the role from the reply in the friend list without checking for an existing
        /// entry. It drops the role from the candidate list, refreshes tag 1 if open, shows tip
        /// 700525 and updates the matching Kakao entry's relation.
        /// </summary>
        public void ApplyGameFriend(contact.AddFriendResponse dataMsg)
        {
            gameFriendList.Add(GameFriendCreateByMsg(dataMsg.friendInfo));

            for (int i = 0; i < gamePlayerList.Count; i++)
            {
                if (gamePlayerList[i].roleId == dataMsg.friendInfo.friend_id)
                {
                    gamePlayerList.RemoveAt(i);
                }
            }

            if (FriendsKrFrame.Instance != null)
                FriendsKr.Instance.SetAddFriend(GetGameFriendUIList(gamePlayerList), App.game.localUserData.UserID.ToString());

            string tip = App.game.multiLangMgr.GetText(700525, null);
            ObtainTipsFrame.AddStringTip(tip);

            UpdateKakaoFriendRelation(dataMsg.friendInfo.friend_id, (int)dataMsg.friendInfo.relation_level);
        }

        /// <summary>
        /// An empty key falls back to the local scene list without contacting the server. Any other
        /// key sends a server search, answered by the overload below.
        /// </summary>
        public void SearchPlayer(string key)
        {
            if (key.CompareTo(string.Empty) == 0)
                SetGamePlayerList();
            else
                MsgFriends.SendSearchFriend(key);
        }

        /// <summary>
        /// Replaces the candidates with the search results. These keep the relationLevel the server
        /// sent, so results with 0 are hidden by GetGameFriendUIList.
        /// </summary>
        public void SearchPlayer(contact.SearchFriendResponse dataMsg)
        {
            gamePlayerList.Clear();

            for (int i = 0; i < dataMsg.infos.Count; i++)
            {
                gamePlayerList.Add(GameFriendCreateByMsg(dataMsg.infos[i]));
            }

            FriendsKr.Instance.SetAddFriend(GetGameFriendUIList(gamePlayerList), App.game.localUserData.UserID.ToString());
        }

        #endregion

#region Kakao Friend Tag 2
                
        public void GetKakaoFriendDataOver()
        {
        }

        private KakaoFriendInfo GetKakaoFriendByRoleId(long roleId)
        {
            for (int i = 0; i < kakaoFriendList.Count; i++)
            {
                if (kakaoFriendList[i].roleId == roleId)
                {
                    return kakaoFriendList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Matches kakaoId with string.CompareTo == 0 and returns the first hit or null.
        /// </summary>
        private KakaoFriendInfo GetKakaoFriendByKakaoId(string id)
        {
            for (int i = 0; i < kakaoFriendList.Count; i++)
            {
                if (kakaoFriendList[i].kakaoId.CompareTo(id) == 0)
                {
                    return kakaoFriendList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Stores a loaded avatar on the matching entry and ignores unknown ids. Already displayed
        /// items are not redrawn here; the texture is used the next time a UI list is built.
        /// </summary>
        public void LoadAvatarCallback(string id, Texture tex)
        {
            KakaoFriendInfo temp = GetKakaoFriendByKakaoId(id);
            if (temp != null)
            {
                temp.kakaoIcon = tex;
            }
        }

        /// <summary>
        /// Only Kakao entries already in kakaoFriendList are updated. Replies whose kakao_id
        /// matches none are skipped, so no entry is created here. Matched entries get their game
        /// role data, sameServer true, the gift countdown from next_time and canGetGift from
        /// self_has. The invitation request is sent last, so its reply finds these entries already
        /// filled.
        /// </summary>
        public void GetKakaoFriendsMsgData(contact.FindKaKaoResponse dataMsg)
        {
            for (int i = 0; i < dataMsg.infos.Count; i++)
            {
                contact.FriendsInfo rMsg = dataMsg.infos[i];

                KakaoFriendInfo temp = GetKakaoFriendByKakaoId(dataMsg.infos[i].kakao_id);
                if (temp == null)
                    continue;
                temp.sameServer = true;
                temp.roleId = rMsg.friend_id;
                temp.nick = rMsg.friend_nick_name;
                temp.career = rMsg.career;
                temp.level = rMsg.level;
                temp.relationLevel = (int)rMsg.relation_level;
                temp.fight = rMsg.combat;
                temp.offLineTime = rMsg.off_line_time;
                temp.vip = rMsg.vip;
                temp.giveGiftCountdown = rMsg.next_time;
                temp.canGetGift = rMsg.self_has;
            }
            giveGiftTime = dataMsg.current_number;
            giveGiftMax = dataMsg.max_number;

            if (FriendsKrFrame.Instance != null)
                FriendsKr.Instance.SetKakaoFriend(GetKakaoFriendUIList(), giveGiftTime.ToString() + "/" + giveGiftMax.ToString());

            MsgFriends.SendKaKaoInvitation();
        }
        
        /// <summary>
        /// Builds four reward tiers needing 1 to 4 invitations. A tier is claimable when its need
        /// is at most max_invitation. Each gift entry marks as taken the tier whose 0-based index
        /// equals its number. Example: max_invitation 2 with gift number 0 gives tier 0 taken, tier
        /// 1 claimable, tiers 2 and 3 locked, and a slider of 2 / 4 = 0.5.
        /// </summary>
        public void GetKakaoPlayerMsgData(contact.KaKaoInvitationResponse dataMsg)
        {
            string[] numbList = new string[] { "1","2","3","4" };

            List<FriendsKrUIInfo.ApplyKakaoReward> applyKakaoRewardData = new List<FriendsKrUIInfo.ApplyKakaoReward>();

            for (int i = 0; i < numbList.Length; i++)
            {
                FriendsKrUIInfo.ApplyKakaoReward temp = new FriendsKrUIInfo.ApplyKakaoReward();
                temp.needNumb = int.Parse(numbList[i]);
                temp.index = i;
                temp.name = App.game.multiLangMgr.GetText(300875, new string[] { temp.needNumb.ToString() });
                if (temp.needNumb <= dataMsg.max_invitation)
                {
                    temp.canGet = true;
                }
                else
                {
                    temp.canGet = false;
                }
                temp.geted = false;
                applyKakaoRewardData.Add(temp);
            }
            for (int i = 0; i < dataMsg.gift.Count; i++)
            {
                for (int j = 0; j < applyKakaoRewardData.Count; j++)
                {
                    if (dataMsg.gift[i].number == applyKakaoRewardData[j].index)
                    {
                        applyKakaoRewardData[j].geted = true;
                        applyKakaoRewardData[j].canGet = false;
                    }
                }
            }

            // The slider divides by the last tier's need (4), so more than 4 invitations gives a
            // value above 1.
            int maxNumb = int.Parse(numbList[numbList.Length - 1]);
            float theSliderValue = (float)dataMsg.max_invitation / (float)maxNumb;

            List<FriendsKrUIInfo.KakaoItem> kakaoFriendData = new List<FriendsKrUIInfo.KakaoItem>();
            for (int i = 0; i < dataMsg.inviation_role.Count; i++)
            {
                KakaoFriendInfo tKakaoInfo = GetKakaoFriendByKakaoId(dataMsg.inviation_role[i].kakao_id);
                if(tKakaoInfo!=null)
                {
                    tKakaoInfo.hadAddToGame = true;
                }
                
            }
            // The invite list holds only Kakao friends without a game role (roleId 0). The invite
            // button is off for those the reply already listed.
            for(int i = 0;i<kakaoFriendList.Count;i++)
            {
                if (kakaoFriendList[i].roleId == 0)
                {
                    FriendsKrUIInfo.KakaoItem item = new FriendsKrUIInfo.KakaoItem();
                    item.name = kakaoFriendList[i].kakaoNick;
                    item.icon = kakaoFriendList[i].kakaoIcon;
                    item.kakaoId = kakaoFriendList[i].kakaoId;
                    item.canApply = !kakaoFriendList[i].hadAddToGame;
                    kakaoFriendData.Add(item);
                }
            }

            applyKakaoFriendTime = dataMsg.already_invitation;
            // int.Parse throws if the friend_invite_max config value is not an integer.
            applyKakaoFriendMax = int.Parse(SysDef.GetConfig("friend_invite_max"));

            if (FriendsKrFrame.Instance != null)
            {
                FriendsKr.Instance.SetAddKakaoFriend(kakaoFriendData,
                    applyKakaoFriendTime.ToString() + "/" + applyKakaoFriendMax.ToString(), 
                    App.game.multiLangMgr.GetText(300876, new string[]{ dataMsg.max_invitation.ToString() }));

                FriendsKr.Instance.SetAddKakaoFriendReward(applyKakaoRewardData, theSliderValue);
            }
        }

        /// <summary>
        /// Lists only Kakao friends with a game role. The add-friend flag requires sameServer and
        /// relationLevel 2 or 3, the same rule UpdateKakaoFriendRelation uses. The status text
        /// picks 300879 for other servers, and 300878 or 300877 by offline state otherwise.
        /// </summary>
        private List<FriendsKrUIInfo.KakaoFriendItem> GetKakaoFriendUIList()
        {
            List<FriendsKrUIInfo.KakaoFriendItem> temp = new List<FriendsKrUIInfo.KakaoFriendItem>();

            for (int i = 0; i < kakaoFriendList.Count; i++)
            {
                KakaoFriendInfo rData = kakaoFriendList[i];

                if (rData.roleId == 0)    //no game role exit
                    continue;
                

                FriendsKrUIInfo.KakaoFriendItem itemData = new FriendsKrUIInfo.KakaoFriendItem();
                itemData.roleId = rData.roleId;
                itemData.kakaoId = rData.kakaoId;
                itemData.sameServer = rData.sameServer;


                if (rData.offLineTime > 0)
                {
                    itemData.bg = "room_name_bg_cool";
                    itemData.headIcon = CommonTools.GetHeadGrayIcon(rData.career);
                }
                else
                {
                    itemData.bg = "room_name_bg";
                    itemData.headIcon = CommonTools.GetHeadIcon(rData.career);
                }

                itemData.vip = s_vip_info.GetDataById(rData.vip).icon;

                itemData.canAddGameFriend = false;
                if (itemData.sameServer)
                {
                    if (rData.relationLevel == 2 || rData.relationLevel == 3)
                        itemData.canAddGameFriend = true;
                }

                itemData.kakaoIcon = rData.kakaoIcon;

                itemData.roleName = rData.nick;
                itemData.kakaoName = rData.kakaoNick;
                itemData.lv = "Lv." + rData.level;

                if (itemData.sameServer)
                {
                    if (rData.offLineTime > 0)
                        itemData.olState = App.game.multiLangMgr.GetText(300878, null);
                    else
                        itemData.olState = App.game.multiLangMgr.GetText(300877, null);
                }
                else
                {
                    itemData.olState = App.game.multiLangMgr.GetText(300879, null);
                }

                // A positive countdown is shown as HH:MM:SS through TimeMgr.SecondToHHMMSS, and
                // zero shows no text.
                if (rData.giveGiftCountdown > 0)
                {
                    itemData.giveGiftCountdownTime = TimeMgr.SecondToHHMMSS((int)rData.giveGiftCountdown, ":");
                }
                else
                    itemData.giveGiftCountdownTime = string.Empty;

                itemData.canGetGift = rData.canGetGift;

                temp.Add(itemData);
            }
            return temp;
        }

        /// <summary>
        /// Each call subtracts Time.deltaTime, Unity's seconds since the last frame, and clamps at
        /// 0, so the countdown follows real time only when it is called once per frame. Text for
        /// every entry is pushed while the frame is open, including those without a role.
        /// </summary>
        public void UpdateGiveGiftCountdownTime()
        {
            for (int i = 0; i < kakaoFriendList.Count; i++)
            {
                kakaoFriendList[i].giveGiftCountdown -= Time.deltaTime;
                if (kakaoFriendList[i].giveGiftCountdown < 0)
                {
                    kakaoFriendList[i].giveGiftCountdown = 0.0f;
                }

                string temp = string.Empty;

                if (kakaoFriendList[i].giveGiftCountdown > 0)
                {
                    temp = TimeMgr.SecondToHHMMSS((int)kakaoFriendList[i].giveGiftCountdown, ":");
                }

                if (FriendsKrFrame.Instance != null)
                    FriendsKr.Instance.UpdateGiveGiftCountdownTime(kakaoFriendList[i].roleId, temp);
                
            }
        }

        /// <summary>
        /// Subtracts a whole pause in one step, in the same seconds unit. Example: 3600 left and
        /// 4000 paused gives 0 and an empty countdown text.
        /// </summary>
        public void TimePausedEvent(float pausedTime)
        {
            for (int i = 0; i < kakaoFriendList.Count; i++)
            {
                kakaoFriendList[i].giveGiftCountdown -= pausedTime;
                if (kakaoFriendList[i].giveGiftCountdown < 0)
                {
                    kakaoFriendList[i].giveGiftCountdown = 0.0f;
                }

                string temp = string.Empty;

                if (kakaoFriendList[i].giveGiftCountdown > 0)
                {
                    temp = TimeMgr.SecondToHHMMSS((int)kakaoFriendList[i].giveGiftCountdown, ":");
                }

                if (FriendsKrFrame.Instance != null)
                    FriendsKr.Instance.UpdateGiveGiftCountdownTime(kakaoFriendList[i].roleId, temp);
            }
        }
        /// <summary>
        /// Updates the Kakao entry with this game role, if any, and toggles its add button: on for
        /// relation 2 or 3, off otherwise.
        /// </summary>
        private void UpdateKakaoFriendRelation(long roleId, int relationLevel)
        {
            KakaoFriendInfo tempInfo = GetKakaoFriendByRoleId(roleId);
            if (tempInfo != null)
            {
                tempInfo.relationLevel = relationLevel;

                if (FriendsKrFrame.Instance != null)
                {
                    if (relationLevel == 3 || relationLevel == 2)
                    {
                        FriendsKr.Instance.SetKakaoFriendCanAdd(true, roleId);
                    }
                    else
                    {
                        FriendsKr.Instance.SetKakaoFriendCanAdd(false, roleId);
                    }
                }
            }
        }
        /// <summary>
        /// Refuses with tip 300880 once giveGiftTime has reached giveGiftMax. Otherwise the pending
        /// list becomes just this id.
        /// </summary>
        public void GiveGiftByKakaoId(string kakaoid)
        {
            if (giveGiftTime >= giveGiftMax)
            {
                string tip = App.game.multiLangMgr.GetText(300880, null);
                ObtainTipsFrame.AddStringTip(tip);
                return;
            }

            giftKakaoIdList.Clear();
            giftKakaoIdList.Add(kakaoid);

            MsgFriends.SendKaKaoGiveGift(giftKakaoIdList);
        }
        /// <summary>
        /// Collects friends that have a game role and a finished countdown, stopping once used plus
        /// collected reaches the maximum. Example: 8 of 10 used allows 2 picks. The request is sent
        /// even when nothing qualified.
        /// </summary>
        public void GiveAllGift()
        {
            if (giveGiftTime >= giveGiftMax)
            {
                string tip = App.game.multiLangMgr.GetText(300880, null);
                ObtainTipsFrame.AddStringTip(tip);
                return;
            }

            giftKakaoIdList.Clear();
            for (int i = 0; i < kakaoFriendList.Count; i++)
            {
                if (kakaoFriendList[i].giveGiftCountdown <= 0 && kakaoFriendList[i].roleId > 0)
                {
                    giftKakaoIdList.Add(kakaoFriendList[i].kakaoId);
                    
                }
                if (giveGiftTime + giftKakaoIdList.Count >= giveGiftMax)
                    break;
            }
            MsgFriends.SendKaKaoGiveGift(giftKakaoIdList);
        }
        /// <summary>
        /// Starts every sent friend's countdown at friend_gift_cd hours in seconds (24 → 86400) and
        /// adds the sent count to giveGiftTime. The pending ids are cleared only after this, so
        /// they must still be the ones that were sent.
        /// </summary>
        public void GiveGiftResponse()
        {
            for (int i = 0; i < giftKakaoIdList.Count; i++)
            {
                KakaoFriendInfo tempInfo = GetKakaoFriendByKakaoId(giftKakaoIdList[i]);
                tempInfo.giveGiftCountdown = int.Parse(SysDef.GetConfig("friend_gift_cd")) * 60 * 60;
            }

            giveGiftTime += giftKakaoIdList.Count;
            FriendsKr.Instance.SetGiftsTime(giveGiftTime.ToString() + "/" + giveGiftMax.ToString());

            giftKakaoIdList.Clear();
        }
        /// <summary>
        /// Unlike giving, collecting has no count limit.
        /// </summary>
        public void GetGiftByKakaoId(string kakaoid)
        {
            giftKakaoIdList.Clear();
            giftKakaoIdList.Add(kakaoid);

            MsgFriends.SendKaKaoGetGift(giftKakaoIdList);
        }
        /// <summary>
        /// Collects every friend whose canGetGift is set, including any without a game role.
        /// </summary>
        public void GetAllGift()
        {
            giftKakaoIdList.Clear();
            for (int i = 0; i < kakaoFriendList.Count; i++)
            {
                if (kakaoFriendList[i].canGetGift)
                {
                    giftKakaoIdList.Add(kakaoFriendList[i].kakaoId);
                }
            }
            MsgFriends.SendKaKaoGetGift(giftKakaoIdList);
        }
        /// <summary>
        /// Clears canGetGift for each requested id and updates its UI item, then empties the
        /// pending list.
        /// </summary>
        public void GetGiftResponse()
        {
            for (int i = 0; i < giftKakaoIdList.Count; i++)
            {
                KakaoFriendInfo tempInfo = GetKakaoFriendByKakaoId(giftKakaoIdList[i]);
                tempInfo.canGetGift = false;

                FriendsKr.Instance.GetGiftUpdateItemByKakaoId(giftKakaoIdList[i]);
            }
            giftKakaoIdList.Clear();
        }
        /// <summary>
        /// At the invitation cap it shows tip 300881. Otherwise it remembers the id and opens a
        /// confirmation showing the id and the friend_invite_cd config value.
        /// </summary>
        public void ApplyKakaoFriendToGame(string id)
        {
            if (applyKakaoFriendTime >= applyKakaoFriendMax)
            {
                string tip = App.game.multiLangMgr.GetText(300881, null);
                ObtainTipsFrame.AddStringTip(tip);
                return;
            }

            invitationKakaoId = id;

            FriendsKr.Instance.ShowApplyTip(true, 
                App.game.multiLangMgr.GetText(300882, new string[] { invitationKakaoId }), 
                App.game.multiLangMgr.GetText(300883, new string[] { SysDef.GetConfig("friend_invite_cd") }));
        }
        /// <summary>
        /// Marks the UI item right away, before the reply. The sent count rises only in
        /// ApplyKakaoFriendToGameResponse.
        /// </summary>
        public void ApplyKakaoFriendToGameConfirm()
        {
            MsgFriends.SendKaKaoInvitationToRole(invitationKakaoId);
            FriendsKr.Instance.UpdateApplyKakaoFriendToGameByKakaoId(invitationKakaoId);
        }
        public void ApplyKakaoFriendToGameResponse()
        {
            applyKakaoFriendTime++;
            FriendsKr.Instance.SetApplyNumb(applyKakaoFriendTime.ToString() + "/" + applyKakaoFriendMax.ToString());
        }

        /// <summary>
        /// The index is saved because the reply overload below updates the UI from this saved value
        /// and ignores the message.
        /// </summary>
        public void GetApplyKakaoReward(int index)
        {
            getApplyKakaoRewardIndex = index;
            MsgFriends.SendKaKaoInvitationGiftGet(index);
        }
        public void GetApplyKakaoReward(contact.KaKaoInvitationGiftGetResponse dataMsg)
        {
            FriendsKr.Instance.UpdateGetApplyRewardByIndex(getApplyKakaoRewardIndex);
        }

#endregion
    }
}
