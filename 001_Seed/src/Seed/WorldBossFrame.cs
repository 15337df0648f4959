/*
 * Drives the world boss panel, registered with guiMgr under "WorldBoss". RegisterEvents binds
 * button event names to handlers and publishes the static Instance. Init fills the WorldBoss view
 * from a BossPageResponse and from the JSON config for activity type 21, and it sets the timer
 * state. Update then counts nextTime down until the window opens, counts remainTime down while the
 * window is open, and counts matchTime up during matchmaking. Update relies on lastColor and the
 * timers that Init sets, so Init must run first. The button handlers check the level, then the
 * window state, then stamina, and show a tip for the first check that fails.
 */
using UnityEngine;
using System.Text;
using Boomlagoon.JSON;

namespace Seed
{
    class WorldBossFrame : GUIFrame
    {
        /// <summary>
        /// Required player level, read from "open_level" by Init and getNeedLevel. It stays 0 until
        /// then, so the level checks pass before the config is loaded.
        /// </summary>
        public static int needLevel = 0;

        /// <summary>
        /// Set in RegisterEvents and cleared in UnRegisteEvents, so it is non-null only while the
        /// frame's events are bound.
        /// </summary>
        public static WorldBossFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<WorldBossFrame>("WorldBoss");
        }
        /// <summary>
        /// Removes the "WorldBoss" frame registration; WorldBoss_Close calls it right after closing
        /// the frame.
        /// </summary>
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("WorldBoss", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("WorldBoss_Close", new GUIMgr.ButtonEvent(WorldBoss_Close));
            App.game.guiMgr.RegisterEvent("WorldBoss_Enter", new GUIMgr.ButtonEvent(WorldBoss_Enter));
            App.game.guiMgr.RegisterEvent("WorldBoss_Match", new GUIMgr.ButtonEvent(WorldBoss_Match));
            App.game.guiMgr.RegisterEvent("WorldBoss_List", new GUIMgr.ButtonEvent(WorldBoss_List));
            App.game.guiMgr.RegisterEvent("WorldBoss_Join", new GUIMgr.ButtonEvent(WorldBoss_Join));
            App.game.guiMgr.RegisterEvent("WorldBoss_Today", new GUIMgr.ButtonEvent(WorldBoss_Today));
            App.game.guiMgr.RegisterEvent("WorldBoss_Total", new GUIMgr.ButtonEvent(WorldBoss_Total));
            App.game.guiMgr.RegisterEvent("WorldBoss_BuyStamina", new GUIMgr.ButtonEvent(WorldBoss_BuyStamina));
            App.game.guiMgr.RegisterEvent("WorldBoss_Activity", new GUIMgr.ButtonEvent(WorldBoss_Activity));
            App.game.guiMgr.RegisterEvent("WorldBoss_Tips", new GUIMgr.ButtonEvent(WorldBoss_Tips));
            App.game.guiMgr.RegisterEvent("WorldBoss_MatchCancel", new GUIMgr.ButtonEvent(WorldBoss_MatchCancel));
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("WorldBoss_Close");
            App.game.guiMgr.UnRegisterEvent("WorldBoss_Enter");
            App.game.guiMgr.UnRegisterEvent("WorldBoss_Match");
            App.game.guiMgr.UnRegisterEvent("WorldBoss_List");
            App.game.guiMgr.UnRegisterEvent("WorldBoss_Join");
            App.game.guiMgr.UnRegisterEvent("WorldBoss_Today");
            App.game.guiMgr.UnRegisterEvent("WorldBoss_Total");
            App.game.guiMgr.UnRegisterEvent("WorldBoss_BuyStamina");
            App.game.guiMgr.UnRegisterEvent("WorldBoss_Activity");
            App.game.guiMgr.UnRegisterEvent("WorldBoss_Tips");
            App.game.guiMgr.UnRegisterEvent("WorldBoss_MatchCancel");
        }

        public override void Start()
        {
            base.Start();
        }

        /// <summary>
        /// Seconds left in the open window; Init sets it from interval_time or from a negative
        /// time.
        /// </summary>
        private float remainTime = 0;
        /// <summary>
        /// Stamina one attempt needs, parsed from element 1 of the config's "stamina" array.
        /// </summary>
        private int needStamina = 0;
        private int totalStamina = 0;
        /// <summary>
        /// Seconds spent matching; enterMatch resets it to zero.
        /// </summary>
        private float matchTime = 0.0f;

        /// <summary>
        /// Seconds until the window opens; it only counts down while isNext is true.
        /// </summary>
        private float nextTime = 0;
        /// <summary>
        /// isNext means waiting for the window, canPlay means the window is open, and isOver means
        /// it has ended; Match and List refuse entry while isNext or isOver is set.
        /// </summary>
        private bool isNext = false;
        private bool isOver = false;
        private bool canPlay = false;
        /// <summary>
        /// Original colour of the time label, captured in Init. Update restores it every frame
        /// before any red override.
        /// </summary>
        private Color lastColor;

        /// <summary>
        /// True between enterMatch and cancelMatch or resetActivityState; while set, the
        /// remaining-time display gives way to the match timer.
        /// </summary>
        public bool isMatch = false;

        /// <summary>
        /// The config's "describe" text, passed to the activity frame; it stays empty until Init
        /// runs.
        /// </summary>
        private string acitivtyText = string.Empty;

        public override void Update()
        {
            base.Update();

            // Countdown to opening. For example, with nextTime at 310.5 the label shows
            // FormatTime(310) in the normal colour, and once nextTime drops below 300 it turns
            // red.
            if (isNext)
            {
                if (nextTime > 0)
                {
                    nextTime -= Time.deltaTime;
                    WorldBoss.Instance.SetTime(CommonTools.FormatTime((int)nextTime));
                    WorldBoss.Instance.timeLabel.color = lastColor;

                    if (nextTime < 300)
                    {
                        WorldBoss.Instance.timeLabel.color = Color.red;
                    }
                }
                else if (nextTime <= 0)
                {
                    // When the wait runs out, the window opens. remainTime already holds
                    // interval_time from Init, so the next block starts counting it down.
                    canPlay = true;
                    isNext = false;
                    resetActivityState();
                }
            }

            // Countdown of the open window. The label is only written when not matching, because
            // the match timer below takes over the label then.
            if (canPlay && remainTime > 0)
            {
                remainTime -= Time.deltaTime;

                if (!isMatch)
                {
                    WorldBoss.Instance.SetTime(CommonTools.FormatTime((int)remainTime));
                    WorldBoss.Instance.timeLabel.color = lastColor;

                    if (remainTime < 300)
                    {
                        WorldBoss.Instance.timeLabel.color = Color.red;
                    }
                }

                // The subtraction can overshoot below zero, so the value is clamped to 0 and the
                // window is marked over. That makes later Match and List presses show tip
                // 21000125.
                if (remainTime < 0)
                {
                    canPlay = false;
                    isOver = true;
                    remainTime = 0;

                    if (!isMatch)
                    {
                        WorldBoss.Instance.timeLabel.color = lastColor;
                        // Raises the same event name that RegisterEvents binds to WorldBoss_Tips.
                        App.game.guiMgr.sendEvnet("WorldBoss_Tips", string.Empty);
                    }
                }
            }
            
            // The match timer runs last, so while matching its text is the final write to the
            // label this frame. It shows "00:00" for the first second, then FormatTime of the
            // whole seconds elapsed.
            if (isMatch)
            {
                matchTime += Time.deltaTime;

                WorldBoss.Instance.timeLabel.color = lastColor;

                if (matchTime < 1)
                {
                    WorldBoss.Instance.SetTime("00:00");
                }
                else
                {
                    WorldBoss.Instance.SetTime(CommonTools.FormatTime((int)matchTime));
                }
            }
        }

        private void WorldBoss_Close(string msg)
        {
            // A match in progress is cancelled, and a tip is shown, before the frame closes.
            if (isMatch)
            {
                WorldBoss_MatchCancel(string.Empty);
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000132));
            }
            App.game.guiMgr.CloseFrame("WorldBoss");
            UnRegister();
        }

        private void WorldBoss_Enter(string msg)
        {
            // Level check first; the stamina check below never runs for an under-level player.
            if (App.game.localUserData.Level < needLevel)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000182));
                return;
            }
            
            // Reads the live WorldBossStamina, as Match, List and Join do, so a purchase counts.
            if ((App.game.localUserData.WorldBossStamina - needStamina) < 0)
            {
                // Unlike Match, List and Join, a stamina shortfall here opens the purchase popup
                // instead of a tip. For example, with stamina 3 and needStamina 5, 3 − 5 = −2, so
                // the popup opens.
                WorldBossStaminaFrame.Register();
                App.game.guiMgr.ShowFrame("WorldBossStamina", false);
            }
            else
            {
                MsgBoss.SendWorldBossMapEnter();
            }
        }

        /// <summary>
        /// Checks run in order — level, ended, not yet open, stamina — and the first that fails
        /// shows its tip and returns. For example, with the window ended and stamina 0, the player
        /// sees tip 21000125, not the stamina tip.
        /// </summary>
        private void WorldBoss_Match(string msg)
        {
            if (App.game.localUserData.Level < needLevel)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000182));
                return;
            }

            if (isOver)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000125));
                return;
            }

            if (isNext)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000127));
                return;
            }

            if (App.game.localUserData.WorldBossStamina >= needStamina)
            {
                MsgTeam.MatchRoom(ActivityListFrame.activityType,0);
            }
            else
            {
                //体力不足
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000181));
            } 
        }

        /// <summary>
        /// Called by WorldBoss_Close and WorldBoss_Join when isMatch is set.
        /// </summary>
        void WorldBoss_MatchCancel(string msg)
        {
            MsgTeam.MatchRoom(ActivityListFrame.activityType, 0);
        }

        /// <summary>
        /// Same reset as resetActivityState, plus tip 21000132.
        /// </summary>
        public void cancelMatch()
        {
            WorldBoss.Instance.SetEnterBtn(true);
            isMatch = false;
            WorldBoss.Instance.titleLabel.text = App.game.multiLangMgr.GetText(21000124);
            ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000132));
        }
        
        /// <summary>
        /// Disables the enter button and zeroes matchTime, so Update's match timer starts from
        /// "00:00".
        /// </summary>
        public void enterMatch()
        {
            WorldBoss.Instance.SetEnterBtn(false);
            isMatch = true;
            matchTime = 0.0f;
            WorldBoss.Instance.titleLabel.text = App.game.multiLangMgr.GetText(21000126);
        }

        /// <summary>
        /// Update calls this when the wait for the window ends, restoring the button, the match
        /// flag and title 21000124 without a tip.
        /// </summary>
        public void resetActivityState()
        {
            WorldBoss.Instance.SetEnterBtn(true);
            isMatch = false;
            WorldBoss.Instance.titleLabel.text = App.game.multiLangMgr.GetText(21000124);
        }

        /// <summary>
        /// Same gates as Match, but the window-not-open check comes before the ended check.
        /// </summary>
        private void WorldBoss_List(string msg)
        {
            if (App.game.localUserData.Level < needLevel)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000182));
                return;
            }

            if (isNext)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000127));
                return;
            }

            if (isOver)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000125));
                return;
            }

            if (App.game.localUserData.WorldBossStamina >= needStamina)
            {
                TeamRoomListFrame.Register();
                TeamRoomListFrame.Instance.Init(21,0);
                TeamRoomList.Instance.setStaminaIcon("icon_bosstili");
                TeamRoomListFrame.Instance.SetStaminaNum(needStamina,App.game.localUserData.WorldBossStamina);
                // Closing through WorldBoss_Close also cancels a running match and unregisters
                // this frame, after the room list has been set up with the stamina needed and
                // held.
                WorldBoss_Close(string.Empty);
            }
            else
            {
                //体力不足
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000181));
            } 
        }

        /// <summary>
        /// Only level and stamina are checked; a match in progress is cancelled before the team
        /// number input frame is registered.
        /// </summary>
        private void WorldBoss_Join(string msg)
        {
            if (App.game.localUserData.Level < needLevel)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000182));
                return;
            }

            if (App.game.localUserData.WorldBossStamina >= needStamina)
            {
                if (isMatch)
                {
                    WorldBoss_MatchCancel(string.Empty);
                }
                TeamNumberInputFrame.Register();
            }
            else
            {
                //体力不足
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000181));
            } 
        }

        private void WorldBoss_Total(string msg)
        {
            WorldBoss.Instance.SetTodayOrTotalRankShow(false);
        }

        private void WorldBoss_Today(string msg)
        {
            WorldBoss.Instance.SetTodayOrTotalRankShow(true);
        }

        void WorldBoss_BuyStamina(string msg)
        {
            WorldBossStaminaFrame.Register();
            App.game.guiMgr.ShowFrame("WorldBossStamina", false);
        }

        /// <summary>
        /// Instance.Init runs after ShowFrame and receives the "describe" text stored by Init, or
        /// an empty string if Init has not run.
        /// </summary>
        private void WorldBoss_Activity(string msg)
        {
             WorldBossActivityFrame.Register();
             App.game.guiMgr.ShowFrame("WorldBossActivity", false);
             WorldBossActivityFrame.Instance.Init(acitivtyText);
        }

        private void WorldBoss_Tips(string msg)
        {
            ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000125));
        }

        public void Init(battle.BossPageResponse dataMsg)
        {
            // Captured before any red override is applied, so Update always has the original
            // colour to restore.
            lastColor = WorldBoss.Instance.timeLabel.color;
            WorldBoss.Instance.staminaNum.text = dataMsg.stamina.ToString();
            WorldBoss.Instance.SetEnterBtn(true);
            totalStamina = dataMsg.stamina;
            // Copied into localUserData, which is where the handlers read stamina from.
            App.game.localUserData.WorldBossStamina = dataMsg.stamina;
            // True is passed when the list has no entries.
            WorldBoss.Instance.SetTodayTra(dataMsg.ranks.Count > 0? false : true);
            WorldBoss.Instance.SetTotalTra(dataMsg.total_ranks.Count > 0? false : true);

            // A row is flagged when its role_id equals the player's own serverId.
            for (int i = 0; i < dataMsg.ranks.Count; i++)
            {
                WorldBoss.Instance.AddTodayRankItem(dataMsg.ranks[i].rank,
                                                    dataMsg.ranks[i].nick_name,
                                                    dataMsg.ranks[i].hurt.ToString(),
                                                    dataMsg.ranks[i].battle_point.ToString(),
                                                    dataMsg.ranks[i].role_id == App.game.localUserData.actorData.serverId? true : false);
            }

            for (int i = 0; i < dataMsg.total_ranks.Count; i++)
            {
                WorldBoss.Instance.AddTotalRankItem(dataMsg.total_ranks[i].rank,
                                                    dataMsg.total_ranks[i].nick_name,
                                                    dataMsg.total_ranks[i].hurt.ToString(),
                                                    dataMsg.total_ranks[i].battle_point.ToString(),
                                                    dataMsg.total_ranks[i].role_id == App.game.localUserData.actorData.serverId ? true : false);
            }
            WorldBoss.Instance.SetTodayOrTotalRankShow(true);

            // With no own entry, a placeholder row is shown: rank 9999, the player's nickname, and
            // zero for both values.
            if (dataMsg.self != null)
            {
                WorldBoss.Instance.SetMyRank(dataMsg.self.rank,
                                             dataMsg.self.nick_name, 
                                             dataMsg.self.hurt.ToString(), 
                                             dataMsg.self.battle_point.ToString());
            }
            else
            {
                WorldBoss.Instance.SetMyRank(9999,
                                             App.game.localUserData.Nickname,
                                             "0",
                                             "0");
            }

            if (dataMsg.total_self != null)
            {
                WorldBoss.Instance.SetMyTotalRank(dataMsg.total_self.rank,
                                                  dataMsg.total_self.nick_name,
                                                  dataMsg.total_self.hurt.ToString(),
                                                  dataMsg.total_self.battle_point.ToString());
            }
            else
            {
                WorldBoss.Instance.SetMyTotalRank(9999,
                                                  App.game.localUserData.Nickname,
                                                  "0",
                                                  "0");
            }

            // Time encoding: −1 means ended; 0 or more means seconds until opening, with
            // interval_time as the window length; below −1 means already open with −time seconds
            // left. For example, time = −600 gives canPlay with remainTime 600, and time = 120
            // gives isNext with nextTime 120.
            if (dataMsg.time == -1)
            {
                canPlay = false;
                isOver = true;
                WorldBoss.Instance.titleLabel.text = App.game.multiLangMgr.GetText(21000123);
                WorldBoss.Instance.SetTime(App.game.multiLangMgr.GetText(21000125));
            }
            else if(dataMsg.time >= 0)
            {
                canPlay = false;
                isNext = true;
                nextTime = dataMsg.time;
                remainTime = dataMsg.interval_time;
                WorldBoss.Instance.titleLabel.text = App.game.multiLangMgr.GetText(21000123);
            }
            else if(dataMsg.time < -1)
            {
                canPlay = true;
                remainTime = -dataMsg.time;
                WorldBoss.Instance.titleLabel.text = App.game.multiLangMgr.GetText(21000124);
            }
            // Reads the config for activity type 21 as JSON; the same lookup feeds needStamina,
            // acitivtyText and needLevel below.
            JSONObject newJsonObj = JSONObject.Parse(MsgActivities.getJasonAryByType(21));
            Debuger.LogError(newJsonObj);
            JSONArray newItemArr = newJsonObj.GetArray("show_items");
            
            // Three slots, matching the three icon and name pairs that SetShowItems takes. Fewer
            // entries leave the remaining slots null.
            string[] itemIconOutput = new string[3];
            string[] itemResStrOutput = new string[3];
            for (int i = 0; i < newItemArr.Length; i++)
            {
                // Each entry is re-parsed as an array of [type, id]. Both elements are read
                // through Str and int.Parse, so they must be numeric strings.
                JSONArray showItem = JSONArray.Parse(newItemArr[i].ToString());

                string iconStr = string.Empty;
                int itemType = int.Parse(showItem[0].Str);
                // Fixed icon names for several types; types 5 and 19 use the item table's icon for
                // the id, and type 17 uses CommonTools. Type 6 and unlisted types leave the icon
                // empty.
                switch (itemType)
                {
                    case 1:
                        iconStr = "exp_icon2";
                        break;
                    case 2:
                        iconStr = "jinbi_icon";
                        break;
                    case 3:
                    case 4:
                        iconStr = "coin_icon";
                        break;
                    case 5:
                        s_item_info.s_item_info_data infoData = s_item_info.GetDataById(int.Parse(showItem[1].Str));
                        iconStr = infoData.icon;
                        break;
                    case 6:
                        break;
                    case 7:
                        iconStr = "jingqi_icon";
                        break;
                    case 8:
                        iconStr = "taofadian_icon";
                        break;
                    case 9:
                        iconStr = "petsoul_icon";
                        break;
                    case 11:
                        iconStr = "zihun_icon";
                        break;
                    case 17:
                        iconStr = CommonTools.GetPackageResIconName(17, int.Parse(showItem[1].Str));
                        break;
                    case 19:
                        s_item_info.s_item_info_data listData = s_item_info.GetDataById(int.Parse(showItem[1].Str));
                        iconStr = listData.icon;
                        break;
                }

                itemIconOutput[i] = iconStr;
                // The name comes from CommonTools for every entry, whatever its icon case.
                itemResStrOutput[i] = CommonTools.GetPackageResName(int.Parse(showItem[0].Str), int.Parse(showItem[1].Str));
            }

            WorldBoss.Instance.SetShowItems(itemIconOutput[0], itemIconOutput[1], itemIconOutput[2], itemResStrOutput[0], itemResStrOutput[1], itemResStrOutput[2]);
            // Element 1 of "stamina" is the cost per attempt. The stamina frame reads elements 0
            // and 3 of the same array.
            needStamina = int.Parse(newJsonObj.GetArray("stamina")[1].ToString());
            acitivtyText = newJsonObj.GetString("describe");
            
            // Read last, so needLevel keeps its old value if any step above throws.
            needLevel = (int)newJsonObj.GetNumberOrStr("open_level");
        }
        
        /// <summary>
        /// Gives the required level without opening the frame, and stores it in the static field as
        /// a side effect.
        /// </summary>
        public static int getNeedLevel()
        {
            JSONObject newJsonObj = JSONObject.Parse(MsgActivities.getJasonAryByType(21));
            needLevel = (int)newJsonObj.GetNumberOrStr("open_level");
            return needLevel;
        }
    }
}
