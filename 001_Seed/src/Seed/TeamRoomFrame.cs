/*
 * Runs the team room screen. It passes display calls to TeamRoom.Instance and sends start, leave,
 * kick, help and chat requests, choosing each request by the activity type kept in TeamMgr. Init
 * must run first so that TeamMgr holds the type, room id and map id the button handlers read.
 * Update polls the on-screen keyboard opened by the chat button and ticks the help cooldown
 * started by the send-help button. close clears the single PVE map move flag, closes the frame and
 * unregisters it.
 */
using Seed;
using System;
using System.Collections.Generic;
using UnityEngine;
using chat;
using gift;

namespace Seed
{
    internal class TeamRoomFrame : Seed.GUIFrame
    {
        public static TeamRoomFrame Instance;
        /// <summary>
        /// Set by the chat button and polled in Update until the player finishes typing.
        /// </summary>
        public TouchScreenKeyboard touchKeyBoard;
        private bool selfIsMaster;
        private int messageCount;
        /// <summary>
        /// View index of the role whose tips were last opened, reused by checkRoleTips.
        /// </summary>
        private int tipsIndex;

        /// <summary>
        /// helpCD is the help cooldown length in seconds, 10 unless the help_cd config entry
        /// overrides it in Start; remainCD is the seconds left, shown on the view each tick.
        /// </summary>
        private int helpCD = 10;
        private int remainCD = 10;
        private float timer;
        private bool countDown = false;

        public TeamRoomFrame()
        {
        }

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<TeamRoomFrame>("TeamRoom");
            App.game.guiMgr.ShowFrame("TeamRoom", false);
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("TeamRoom", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("TeamRoom_openInvite", TeamRoom_openInvite);
            App.game.guiMgr.RegisterEvent("TeamRoom_ready", TeamRoom_ready);
            App.game.guiMgr.RegisterEvent("TeamRoom_start", TeamRoom_start);
            App.game.guiMgr.RegisterEvent("TeamRoom_chat", TeamRoom_chat);
            App.game.guiMgr.RegisterEvent("TeamRoom_closeRoleTips", TeamRoom_closeRoleTips);
            App.game.guiMgr.RegisterEvent("TeamRoom_roleTips", TeamRoom_roleTips);
            App.game.guiMgr.RegisterEvent("TeamRoom_addFriend", TeamRoom_addFriend);
            App.game.guiMgr.RegisterEvent("TeamRoom_kickRole", TeamRoom_kickRole);

            App.game.guiMgr.RegisterEvent("TeamRoom_tips", TeamRoom_tips);
            App.game.guiMgr.RegisterEvent("TeamRoom_sendHelp", TeamRoom_sendHelp);
            App.game.guiMgr.RegisterEvent("TeamRoom_attendHelp", TeamRoom_attendHelp);

            App.game.guiMgr.RegisterEvent("TeamRoom_close", TeamRoom_close);
        }

        public override void UnRegisteEvents()
        {
            App.game.guiMgr.UnRegisterEvent("TeamRoom_openInvite");
            App.game.guiMgr.UnRegisterEvent("TeamRoom_ready");
            App.game.guiMgr.UnRegisterEvent("TeamRoom_start");
            App.game.guiMgr.UnRegisterEvent("TeamRoom_chat");
            App.game.guiMgr.UnRegisterEvent("TeamRoom_closeRoleTips");
            App.game.guiMgr.UnRegisterEvent("TeamRoom_roleTips");
            App.game.guiMgr.UnRegisterEvent("TeamRoom_addFriend");
            App.game.guiMgr.UnRegisterEvent("TeamRoom_kickRole");
            App.game.guiMgr.UnRegisterEvent("TeamRoom_tips");
            App.game.guiMgr.UnRegisterEvent("TeamRoom_sendHelp");
            App.game.guiMgr.UnRegisterEvent("TeamRoom_attendHelp");
            App.game.guiMgr.UnRegisterEvent("TeamRoom_close");

            Instance = null;
        }

        public override void Start()
        {
            base.Start();
            messageCount = 0;

            // Looks up the config row named help_cd; when none matches, the default of 10 stays.
            var datas = s_config_info.GetDataByQuery(new string[] { "name" }, new string[] { "==" }, new string[] { "help_cd" }) as List<s_config_info.s_config_info_data>;
            if (datas.Count > 0)
            {
                    helpCD = int.Parse(datas[0].number);
            }
            remainCD = helpCD;
        }


        public override void Update()
        {
            base.Update();

            // Sends only once the keyboard reports done with non-empty text; the text is filtered
            // and stripped of color markup before going out on the WORLD chat channel, and the
            // field is cleared so the text is sent once.
            if (touchKeyBoard != null && touchKeyBoard.done && !string.IsNullOrEmpty(touchKeyBoard.text))
            {
                string chatText = touchKeyBoard.text;
                chatText = CommonTools.TextFilter(chatText);
                chatText = CommonTools.RemoveStringColor(chatText);
                MsgChat.SendMessage(chat.MessageType.WORLD, chatText, 0);
                touchKeyBoard = null;
            }

            if(countDown == true)
            {
                timer += Time.deltaTime;
                // Counts one second per tick and keeps the overshoot. With helpCD 10 the view
                // shows 9, 8 … 0, then remainCD resets to 10 and the countdown stops, ready for
                // the next help.
                if(timer >= 1.0f)
                {
                    timer--;
                    remainCD--;
                    TeamRoom.Instance.setHelpCD(remainCD);
                    if(remainCD <= 0)
                    {
                        countDown = false;
                        timer = 0.0f;
                        remainCD = helpCD;
                    }
                }
            }
        }

        private void TeamRoom_openInvite(string msg)
        {
            TeamMemberInviteFrame.Register();
        }

        private void TeamRoom_ready(string msg)
        {
        }

        private void TeamRoom_start(string msg)
        {
            // Default rooms start through the counterpart match request and other types through
            // the battle room start request. The two-player minimum applies to Default rooms only
            // when the target map is not single, to team PVE and strategy rooms always, and to
            // other types never.
            switch((ActivityType)TeamMgr.Instance.Type)
            {
                case ActivityType.Default:
                    if (!CounterpartMgr.Instance.isTargetMapIsSingle(TeamMgr.Instance.MapID) && TeamRoom.Instance.getRoomRoleCount() < 2)
                    {
                        ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000350));
                        return;
                    }
                    MsgCounterpart.StartTeamMatch(false, TeamMgr.Instance.RoomID, true);
                    break;

                case ActivityType.ACTIVITY_TEAM_PVE:
                case ActivityType.ACTIVITY_STRATEGY:
                    if (TeamRoom.Instance.getRoomRoleCount() < 2)
                    {
                        ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000350));
                        return;
                    }
                    MsgTeam.BattleRoomStart((ActivityType)TeamMgr.Instance.Type, TeamMgr.Instance.RoomID);
                    break;

                default:
                    MsgTeam.BattleRoomStart((ActivityType)TeamMgr.Instance.Type, TeamMgr.Instance.RoomID);
                    break;
            }

        }

        private void TeamRoom_chat(string msg)
        {
            touchKeyBoard = TouchScreenKeyboard.Open(string.Empty, TouchScreenKeyboardType.Default);
        }

        private void TeamRoom_closeRoleTips(string msg)
        {
            closeTips();
        }

        private void TeamRoom_roleTips(string msg)
        {
            long roleId = long.Parse(msg);
            // Clicking your own entry does nothing; otherwise the role's view index is stored for
            // checkRoleTips.
            if (roleId != App.game.localUserData.UserID)
            {
                tipsIndex = TeamRoom.Instance.getRoleIndexById(roleId);
                TeamRoom.Instance.clickRole(tipsIndex);
            }
        }

        private void TeamRoom_addFriend(string msg)
        {
            FriendsKrMgr.Instance.SendAddFriend(long.Parse(msg));
        }

        private void TeamRoom_kickRole(string msg)
        {
            // Kicking sends the same leave request that the close button sends for Default rooms,
            // but with the target role's id instead of the local user's.
            MsgCounterpart.LeaveRoom(long.Parse(msg), TeamMgr.Instance.RoomID);
        }

        private void TeamRoom_tips(string msg)
        {
            string str = App.game.multiLangMgr.GetText(21000159);
            SelectDialogFrame.SelectDisplay(str, string.Empty, App.game.multiLangMgr.GetText("sure"));
        }


        private void TeamRoom_sendHelp(string msg)
        {
            // Sends the help request and starts the cooldown; the view gets remainCD at once,
            // before the first tick.
            ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000256));
            MsgTeam.SendHelp(TeamMgr.Instance.Type, TeamMgr.Instance.RoomID, TeamMgr.Instance.MapID);
            countDown = true;
            TeamRoom.Instance.setHelpCD(remainCD);
        }

        private void TeamRoom_attendHelp(string msg)
        {
           
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000256));        
        }

        private void TeamRoom_close(string msg)
        {
            // Default rooms leave through the counterpart request with the local user id; all
            // other types use the team exit request, which takes only the type.
            switch((ActivityType)TeamMgr.Instance.Type)
            {
                case ActivityType.Default:
                    MsgCounterpart.LeaveRoom(App.game.localUserData.UserID, TeamMgr.Instance.RoomID);
                    break;

                default:
                    MsgTeam.ExistRoom((ActivityType)TeamMgr.Instance.Type);
                    break;
            }
            
        }

        public void close()
        {
            // SinglePveMap may not exist, so its move flag is cleared only when it does.
            if (null != SinglePveMap.Instance)
            {
                SinglePveMap.Instance.moveFlag = false;
            }
            App.game.guiMgr.CloseFrame("TeamRoom");
            UnRegister();
        }

        public void Init(int Type, long roomId, int mapid = 0)
        {
            // These TeamMgr values are shared state read later by the start, close, kick and help
            // handlers; the room id is cast to int when stored.
            TeamMgr.Instance.Type = Type;
            TeamMgr.Instance.RoomID = (int)roomId;
            TeamMgr.Instance.MapID = mapid;
            TeamRoom.Instance.setRoomNo(roomId.ToString());
        }

        public void closeTips()
        {
            TeamRoom.Instance.closeToleTips();
        }

        public void checkRoleTips()
        {
            TeamRoom.Instance.checkRoleTips(tipsIndex);
        }

        public void addRole(long roleId, string icon, string name, string level, string combat, bool master, bool ready)
        {
            TeamRoom.Instance.addRole(roleId, icon, name, level, combat, master, ready);
        }

        public void clearRoles()
        {
            TeamRoom.Instance.clearRole();
        }

        public void addMessage(string name, string message)
        {
            // From the 40th message on, each add removes the entry at index 0 first; messageCount
            // is not decreased, so this removal repeats for every later message. The message bar
            // value is then set to 0.
            messageCount++;
            if (messageCount >= 40)
            {
                removeMessage(0);
            }
            TeamRoom.Instance.createMessage(name, message);
            TeamRoom.Instance.setMessageBarValue(0);
        }

        public void addHelp(string name, string title, string tag)
        {
            // Help entries share the same counter and limit as chat messages.
            messageCount++;
            if (messageCount >= 40)
            {
                removeMessage(0);
            }
            TeamRoom.Instance.createHelp(name, title, tag);
            TeamRoom.Instance.setMessageBarValue(0);
        }

        public void removeMessage(int index)
        {
            TeamRoom.Instance.removeMessage(index);
        }

        public void setSelfMaster(bool master)
        {
            // Keeps a copy of the flag that is passed to the view.
            selfIsMaster = master;
            TeamRoom.Instance.setSelfMaster(master);
        }

        public void setButtonStartActive(bool active)
        {
            TeamRoom.Instance.setButtonStartActive(active);
        }

        public void setButtonReadyActive(bool active)
        {
            TeamRoom.Instance.setButtonReadyActive(active);
        }
    }
}
