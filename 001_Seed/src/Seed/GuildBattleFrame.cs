/*
 * Drives the guild battle screen. A static helper lays out map slots from the
 * s_guild_battle_mapinfo_info table, and the frame instance wires button events to the GuildBattle
 * view and to MsgGuildBattle requests. A role picked from the list is kept in Select_role until a
 * challenge is sent or cancelled. TeamList supplies the name, score and progress shown on the
 * member page. Escape_time is a countdown that loses time both each frame and by paused time; when
 * it reaches zero a dialog appears whose callback closes the frame.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace Seed
{
    class GuildBattleFrame : GUIFrame
    {
        /// <summary>
        /// Seconds left on the countdown. While it is above zero, Update ticks it down and
        /// refreshes the countdown label; at zero or below nothing happens.
        /// </summary>
        public float Escape_time;
        /// <summary>
        /// Role chosen by the last item click. It is sent with the map id on challenge and reset to
        /// 0 on cancel.
        /// </summary>
        private long Select_role;
        public Dictionary<long, TeamMemberInfo> TeamList = new Dictionary<long, TeamMemberInfo>();

        public static GuildBattleFrame Instance = null;
        /// <summary>
        /// Static, so LoadAllData runs once for every GetPosition call, not once per frame
        /// instance.
        /// </summary>
        private static bool already_fetch_alldatas = false;
        public static Vector3 GetPosition(int index)
        {
            if (!already_fetch_alldatas)
            {
                s_guild_battle_mapinfo_info.LoadAllData();
                already_fetch_alldatas = true;
            }

            // Wraps any index onto the 1-based table ids 1..total and counts how many full tables
            // were skipped; the table needs at least one row or the division throws. With total
            // 10: index 23 gives exceed 2 and id 3; index 20 gives exceed 1 and id 10, because an
            // exact multiple stays on the last row; index 0 gives exceed -1 and id 10.
            int total = s_guild_battle_mapinfo_info.getInstance().dataMap.Count;
            int exceed = index / total;
            if (index % total == 0)
                exceed--;
            index -= exceed * total;

            s_guild_battle_mapinfo_info.s_guild_battle_mapinfo_info_data info = s_guild_battle_mapinfo_info.GetDataById(index);
            string[] coordinate = info.rival_coordinate.Split(',');

            // X is the row's first coordinate minus 568. Y adds exceed times (the last row's Y
            // minus 51), so each wrap repeats the same layout shifted by that amount along Y.
            Vector3 position = new Vector3(int.Parse(coordinate[0]) - 568, int.Parse(coordinate[1])
                + exceed * (int.Parse(s_guild_battle_mapinfo_info.GetDataById(total).rival_coordinate.Split(',')[1]) - 51), 0);

            return position;
        }

        public override void RegisterEvents()
        {
            // Publishes this frame through the static Instance until UnRegisteEvents clears it.
            Instance = this;
            App.game.guiMgr.RegisterEvent("GuildBattle_Close", GuildBattle_Close);
            App.game.guiMgr.RegisterEvent("GuildBattle_MyGuild", GuildBattle_MyGuild);
            App.game.guiMgr.RegisterEvent("GuildBattle_LeftGuild", GuildBattle_LeftGuild);
            App.game.guiMgr.RegisterEvent("GuildBattle_RightGuild", GuildBattle_RightGuild);
            App.game.guiMgr.RegisterEvent("GuildBattle_Item", GuildBattle_Item);
            App.game.guiMgr.RegisterEvent("GuildBattle_Challenge", GuildBattle_Challenge);
            App.game.guiMgr.RegisterEvent("GuildBattle_Cancel", GuildBattle_Cancel);
            App.game.guiMgr.RegisterEvent("GuildBattle_ShowMsg", GuildBattle_ShowMsg);
            App.game.guiMgr.RegisterCloseEvent("GuildBattle", GuildBattle_Close);

            // TimePausedEvent takes the paused span off Escape_time, alongside the per-frame
            // decrement in Update.
            App.game.timeMgr.RegisterTimePausedEvent(TimePausedEvent);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("GuildBattle_Close");
            App.game.guiMgr.UnRegisterEvent("GuildBattle_MyGuild");
            App.game.guiMgr.UnRegisterEvent("GuildBattle_LeftGuild");
            App.game.guiMgr.UnRegisterEvent("GuildBattle_RightGuild");
            App.game.guiMgr.UnRegisterEvent("GuildBattle_Item");
            App.game.guiMgr.UnRegisterEvent("GuildBattle_Challenge");
            App.game.guiMgr.UnRegisterEvent("GuildBattle_Cancel");
            App.game.guiMgr.UnRegisterEvent("GuildBattle_ShowMsg");
            App.game.guiMgr.UnRegisterCloseEvent("GuildBattle");

            App.game.timeMgr.UnRegisterTimePausedEvent(TimePausedEvent);
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();

            if (Escape_time > 0)
            {
                Escape_time -= Time.deltaTime;

                // The cast truncates, so 12.7 seconds shows as 12.
                GuildBattle.Instance.Label_Countdonw.text = CommonTools.FormatTime((int)Escape_time);

                // Runs only on the frame the value crosses zero; after that Escape_time stays at
                // or below zero and the whole block is skipped.
                if (Escape_time <= 0)
                {
                    App.game.guiMgr.sendEvnet("GuildBattle_ShowMsg", string.Empty);
                }
            }
        }

        public void AddTeamInfo(long role_id, int role_score, int role_progress, string name)
        {
            // A role already present keeps its first score, progress and name; later calls for it
            // change nothing.
            if (!TeamList.ContainsKey(role_id))
            {
                TeamMemberInfo info = new TeamMemberInfo();
                info.score = role_score;
                info.progress = role_progress;
                info.name = name;
                TeamList.Add(role_id, info);
            }
        }

        void GuildBattle_ShowMsg(string msg)
        {
            // ExitDialog is the dialog callback, so confirming the message closes this frame.
            CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(7400438)
            , string.Empty, ExitDialog, false);
        }

        void GuildBattle_Close(string msg)
        {
            App.game.guiMgr.UnRegisterFrame("GuildBattle", false);
        }

        void GuildBattle_MyGuild(string msg)
        {
            MsgGuildBattle.SendViewBattleRecord();
        }

        void GuildBattle_LeftGuild(string msg)
        {
            // Page 1 is the member page that GuildBattle_Item fills from TeamList; page 0 is the
            // challenge page.
            GuildBattle.Instance.SetPage(1);
        }

        void GuildBattle_RightGuild(string msg)
        {
            GuildBattle.Instance.SetPage(0);
        }

        void GuildBattle_Item(string msg)
        {
            // The message must be a numeric role id, or long.Parse throws.
            long role_id = long.Parse(msg);

            Select_role = role_id;

            Debuger.Log("GuildBattle_Item : " + msg);

            switch (GuildBattle.Instance.GetPage())
            {
                case 0:
                    GuildBattle.Instance.SetChallenge(role_id);
                    break;
                case 1:
                    // The role must be in TeamList or the lookup throws KeyNotFoundException.
                    // Progress is shown against the league_game_num_of_time config value, for
                    // example 2/5.
                    GuildBattle.Instance.SetMemberStatus(role_id, TeamList[role_id].name, TeamList[role_id].score.ToString()
                        , TeamList[role_id].progress + "/" + SysDef.GetConfig("league_game_num_of_time"));
                    break;
            }      
        }

        void GuildBattle_Challenge(string msg)
        {
            int map_id = int.Parse(msg);

            // Uses whichever role the last item click stored; after a cancel that is 0.
            MsgGuildBattle.SendChallenge(Select_role, map_id);
        }

        void GuildBattle_Cancel(string msg)
        {
            Select_role = 0;
            GuildBattleChallenge.Instance.Recover();
            GuildBattleStatus.Instance.Recover();
        }

        void TimePausedEvent(TimeSpan pausedTime)
        {
            // Converted before the guard, but applied only to a countdown that is still running.
            long pausedSeconds = TimeMgr.TransTimeSpanToSeconds(pausedTime);

            if (Escape_time <= 0)
                return;

            Escape_time -= pausedSeconds;

            // This shows the message directly instead of sending the event. A timer that was
            // already at or below zero is left alone above.
            if (Escape_time <= 0)
            {
                CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(7400438)
                    , string.Empty, ExitDialog, false);
            }
        }

        void ExitDialog()
        {
            // Closes with an empty message, taking the same path as the close button.
            GuildBattle_Close(string.Empty);
        }

        public class TeamMemberInfo
        {
            public int score;
            public int progress;
            public string name;
        }
    }
}
