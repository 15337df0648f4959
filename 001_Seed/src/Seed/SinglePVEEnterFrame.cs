/*
 * Runs the entry window for a single-player PVE map. It shows the map name and stamina cost, and
 * offers room list, join room, and matchmaking. The static mapID must be set before the frame
 * starts, because Start reads it to fill the window and every matchmaking request uses it. Start
 * also sets MsgCounterpart.isSingle. setMatch switches the matching state that Update uses to
 * count waiting seconds. When the player leaves for the room list, the room entry, or closes the
 * window while matching, a StartSingleMatch request is sent and a tip is shown first.
 */
using UnityEngine;

namespace Seed
{
    class SinglePVEEnterFrame : GUIFrame
    {
        public static SinglePVEEnterFrame Instance;

        /// <summary>
        /// The map this window is for, held statically so callers can set it before the frame
        /// exists.
        /// </summary>
        public static int mapID = 0;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<SinglePVEEnterFrame>("SinglePVEEnter");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("SinglePVEEnter");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("SinglePVEEnter_roomList", new GUIMgr.ButtonEvent(SinglePVEEnter_roomList));
            App.game.guiMgr.RegisterEvent("SinglePVEEnter_enterRoom", new GUIMgr.ButtonEvent(SinglePVEEnter_enterRoom));
            App.game.guiMgr.RegisterEvent("SinglePVEEnter_match", new GUIMgr.ButtonEvent(SinglePVEEnter_match));
            App.game.guiMgr.RegisterEvent("SinglePVEEnter_cancleMatch", new GUIMgr.ButtonEvent(SinglePVEEnter_cancleMatch));
            App.game.guiMgr.RegisterEvent("SinglePVEEnter_close", new GUIMgr.ButtonEvent(SinglePVEEnter_close));
        }

        public override void UnRegisteEvents()
        {
            App.game.guiMgr.UnRegisterEvent("SinglePVEEnter_roomList");
            App.game.guiMgr.UnRegisterEvent("SinglePVEEnter_enterRoom");
            App.game.guiMgr.UnRegisterEvent("SinglePVEEnter_match");
            App.game.guiMgr.UnRegisterEvent("SinglePVEEnter_cancleMatch");
            App.game.guiMgr.UnRegisterEvent("SinglePVEEnter_close");
            Instance = null;
        }

        /// <summary>
        /// isMatching is changed only by setMatch. timer holds the fraction of a second not yet
        /// counted, and waitTime holds the whole seconds shown.
        /// </summary>
        bool isMatching;
        float timer;
        int waitTime;

        public override void Start()
        {
            base.Start();
            // Marks the counterpart messages as single-player before the map info is filled in.
            MsgCounterpart.isSingle = true;
            setCustomInfo();
        }

        public override void Update()
        {
            base.Update();
            if(isMatching)
            {
                timer += Time.deltaTime;
                // Each full second moves one second from timer into waitTime and keeps the
                // remainder: frames of 0.7 and 0.6 give waitTime 1 and timer 0.3.
                if(timer >= 1)
                {
                    waitTime++;
                    timer--;

                    setMatchTime(waitTime);
                }
            }
        }

        void SinglePVEEnter_roomList(string msg)
        {
            // While matching, leaving for the room list first sends StartSingleMatch for this map
            // and shows tip 21000132.
            if (isMatching)
            {
                MsgCounterpart.StartSingleMatch(mapID, true);
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000132));
            }
        
            MsgCounterpart.RequestRoomList(true);
        }

        void SinglePVEEnter_enterRoom(string msg)
        {
            if (isMatching)
            {
                MsgCounterpart.StartSingleMatch(mapID, true);
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000132));
            }

            // Registers the team-number input frame, after the same matching check as the room
            // list.
            TeamNumberInputFrame.Register();
        }

        void SinglePVEEnter_match(string msg)
        {
            // Both the match and the cancel buttons send StartSingleMatch(mapID, true). isMatching
            // changes only through setMatch.
            MsgCounterpart.StartSingleMatch(mapID, true);
        }

        void SinglePVEEnter_cancleMatch(string msg)
        {
            MsgCounterpart.StartSingleMatch(mapID, true);
        }
        /// <summary>
        /// 关闭闯关界面，匹配中则取消匹配
        /// </summary>
        /// <param name="msg"></param>
        void SinglePVEEnter_close(string msg)
        {
            if (isMatching)
            {
                MsgCounterpart.StartSingleMatch(mapID, true);
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000132));
            }
            //停止PVE移动
            if (SinglePveMap.Instance != null)
            {
                SinglePveMap.Instance.moveFlag = false;
            }
            close();
        }

        public void close()
        {
            App.game.guiMgr.CloseFrame("SinglePVEEnter");
            UnRegister();
        }

        public void setCustomInfo()
        {
            s_pve_info.s_pve_info_data data = s_pve_info.GetDataById(mapID);
            // Nothing is filled in when mapID has no PVE info.
            if (data != null)
            {
                SinglePVEEnter.Instance.setCustomName(App.game.multiLangMgr.GetText(data.mapName));

                string stamina = string.Empty;
                // The stamina text is "cost/current". When the cost is above current stamina, the
                // current value is wrapped in red color markup: a cost of 6 with 4 stamina gives
                // "6/[ff0000]4[-]".
                if (data.costStamina <= App.game.localUserData.Stamina)
                {
                    stamina = data.costStamina + "/" + App.game.localUserData.Stamina;
                }
                else
                {
                    stamina = data.costStamina + "/[ff0000]" + App.game.localUserData.Stamina + "[-]";
                }
                setPlayerStamina(stamina);
                // The map name also becomes the room list frame's title.
                SinglePVERoomListFrame.roomTitle = App.game.multiLangMgr.GetText(data.mapName);
            }
        }

        public void setPlayerStamina(string num)
        {
            SinglePVEEnter.Instance.setStaminaNum(num);
        }

        public void setMatch(bool match)
        {
            isMatching = match;
            SinglePVEEnter.Instance.setMatchState(match);
            // Entering the matching state resets both counters and the shown time to "00:00".
            // Leaving it keeps the last values.
            if (isMatching)
            {
                waitTime = 0;
                timer = 0;
                SinglePVEEnter.Instance.setMatchTime("00:00");
            }
        }

        public void setMatchTime(int seconds)
        {
            string minSec = CommonTools.FormatTime(seconds);
            SinglePVEEnter.Instance.setMatchTime(minSec);
        }
    }
}
