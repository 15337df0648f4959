/*
 * Sends protobuf requests for daily stamina, activation codes, sign-in, the activity and battle
 * lists and two recharge activities, and handles the server's replies by updating frames and
 * shared managers. Each request is serialized with SysUtil, wrapped in a NetMsg whose id is
 * spliced from a module number (25 or 32) and a sub id, and sent through App.game.netMgr. Most
 * senders open the ConnectingFrame overlay and the matching response closes it.
 * ResponseBattleActivities reads the static flags stored by the most recent SendBattleActivities
 * call, so each reply is interpreted by the flags of the last request sent. The banner activities
 * are kept as raw JSON strings in activityList, which getJasonAryByType, SendGFActivity and
 * SendFirstRechargeActivity search, so those give results only after a banner list reply has
 * filled it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Boomlagoon.JSON;
using gift;
using System.Linq;
using DG.Tweening;

namespace Seed
{
    class MsgActivities
    {
        /// <summary>
        /// ResponseFindSign sets this to true when it takes the TaskTapFrame-absent path
        /// (seven-target request) and to false when it shows the sign frame.
        /// </summary>
        public static bool isSignRespone = false;
        /// <summary>
        /// Copied from SendBattleActivities' arguments and read by ResponseBattleActivities; a
        /// second request sent before the first reply arrives overwrites both flags.
        /// </summary>
        private static bool isFetchData = false;
        private static bool isGetBattle = false;

        /// <summary>
        /// Reference time that initActivityListFrame compares with the activity timestamps and
        /// converts with CommonTools.getCurrentDate; it stays 0 until something assigns it.
        /// </summary>
        public static long currentTime = 0;
        //用于服务器返回的活动数据（不能直接用于界面显示）
        public static List<string> activityList = new List<string>();


        #region 每日体力奖励
        /// <summary>
        /// Sends an empty DailyStamina request under id (25, 15); ResponseDailyStamina closes the
        /// overlay opened here.
        /// </summary>
        public static void SendDailyStamina()
        {
            ConnectingFrame.StartConnect(string.Empty);
            DailyStamina ds = new DailyStamina();
            byte[] buffer = SysUtil.GetByteFromProtoBuf(ds);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(25, 15), buffer);
            App.game.netMgr.SendMsg(netMsg);
        }

        /// <summary>
        /// Reports success to ReceiveStaminaFrame and then closes the overlay, so
        /// ReceiveStaminaFrame.Instance must exist when the reply arrives.
        /// </summary>
        public static void ResponseDailyStamina(NetMsg msg)
        {
            DailyStaminaResponse ds = SysUtil.DeserializeProtobuf<DailyStaminaResponse>(msg.Value);
            ReceiveStaminaFrame.Instance.ReceiveStamina_Receive_Success();
            ConnectingFrame.EndConnect();
        }
        #endregion 每日体力奖励


        #region 激活码
        /// <summary>
        /// The code string is placed in CdKey.key exactly as given and sent under id (25, 13).
        /// </summary>
        public static void SendActiveCode(string code)
        {
            ConnectingFrame.StartConnect(string.Empty);
            CdKey cdkey = new CdKey();
            cdkey.key = code;
            byte[] buffer = SysUtil.GetByteFromProtoBuf(cdkey);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(25, 13), buffer);
            App.game.netMgr.SendMsg(netMsg);
        }

        /// <summary>
        /// Clears the code input field when an ActiveCodeFrame is open, so another code can be
        /// typed; the overlay is closed whether or not the frame exists.
        /// </summary>
        public static void ResponseActiveCode(NetMsg msg)
        {
            if (null != ActiveCodeFrame.Instance)
            {
                ActiveCode.Instance.input.value = string.Empty;
            }
            ConnectingFrame.EndConnect();
        }
        #endregion 激活码

        #region 签到
        /*获取累积签到信息*/
        public static void SendFindSign()
        {
            // Requests the accumulated sign-in info under id (25, 17); ResponseFindSign handles
            // the reply.
            ConnectingFrame.StartConnect(string.Empty);
            FindSign find = new FindSign();
            byte[] buffer = SysUtil.GetByteFromProtoBuf(find);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(25, 17), buffer);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("FindSign : ");
        }

        /// <summary>
        /// Takes one of two paths. With no TaskTapFrame open it only asks MsgGift for seven-target
        /// day 0 and stores none of the sign data. Otherwise it registers and shows the "Sign"
        /// frame first, so SignFrame.Instance exists, then copies days, sign_days and month into
        /// MailMgr's CurSignInfo and refreshes the sign items.
        /// </summary>
        public static void ResponseFindSign(NetMsg msg)
        {
            FindSignResponse findSignResponse = new FindSignResponse();
            findSignResponse = SysUtil.DeserializeProtobuf<FindSignResponse>(msg.Value);
            if (null == TaskTapFrame.Instance)
            {
                MsgGift.SendSevenTargetDay(0);
                isSignRespone = true;
            }
            else
            {
                isSignRespone = false;
                SignFrame.Register();
                App.game.guiMgr.ShowFrame("Sign", false);

                MailMgr.Instance.CurSignInfo.curSignDay = findSignResponse.days;
                // sign_days is stored as cansign; ResponseSign sets it back to 0 after a
                // successful sign.
                MailMgr.Instance.CurSignInfo.cansign = findSignResponse.sign_days;
                MailMgr.Instance.CurSignInfo.month = findSignResponse.month;
                SignFrame.Instance.UpdateSignItems();
            }
            ConnectingFrame.EndConnect();
            // The Sign_FinishCreate event is sent on both paths, after the overlay is closed.
            App.game.guiMgr.sendEvnet("Sign_FinishCreate", string.Empty);
        }

        /*签到*/
        public static void SendSign()
        {
            // Sends an empty Sign request under id (25, 19); the result arrives in ResponseSign.
            ConnectingFrame.StartConnect(string.Empty);
            gift.Sign sign = new gift.Sign();
            byte[] buffer = SysUtil.GetByteFromProtoBuf(sign);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(25, 19), buffer);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("Sign : ");
        }

        public static void ResponseSign(NetMsg msg)
        {
            SignResponse signResponse = new SignResponse();
            signResponse = SysUtil.DeserializeProtobuf<SignResponse>(msg.Value);
            // Only a true state changes local data. For example, curSignDay 4 becomes 5, cansign
            // becomes 0, the open sign frame refreshes its current item and the "sign" menu badge
            // count is set to 0. On a false state only the overlay closes.
            if (signResponse.state == true)
            {
                MailMgr.Instance.CurSignInfo.curSignDay++;
                MailMgr.Instance.CurSignInfo.cansign = 0;
                if (null != SignFrame.Instance)
                {
                    SignFrame.Instance.UpdataCurSignItem();
                }
                App.game.localUserData.menuMgr.SetMenuInfoNum("sign", 0);
            }
            ConnectingFrame.EndConnect();
        }
        #endregion 签到

        #region 通用活动

        /*发送获取活动列表*/
        public static void SendBattleActivities(bool fetchData = false, bool getBattle = false)
        {
            // fetchData marks a background fetch: no overlay is opened and no list UI is built
            // from the reply. getBattle chooses between the battle list and the banner activity
            // list, and is also sent in the request's battles field under id (32, 0).
            isFetchData = fetchData;
            isGetBattle = getBattle;
            if (!isFetchData)
            {
                ConnectingFrame.StartConnect(string.Empty);
            }
            battle.List battle_activies = new battle.List();
            battle_activies.battles = getBattle;
            byte[] buffer = SysUtil.GetByteFromProtoBuf(battle_activies);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(32, 0), buffer);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendBattleActivities");
        }

        /*获取活动列表*/
        public static void ResponseBattleActivities(NetMsg msg)
        {
            // Branches on the stored flags. With isGetBattle false it rebuilds activityList from
            // the banners JSON. With isGetBattle true and isFetchData false it fills the
            // BattleActivity frame. With both true it updates world boss times, independent
            // activities and tips, but only while MainCityFuncFrame is open.
            battle.ListResponse list = SysUtil.DeserializeProtobuf<battle.ListResponse>(msg.Value);

            if (!isGetBattle)
            {
                // The list is emptied before parsing, so an empty reply leaves it empty;
                // getJasonAryByType then returns null and the recharge senders fall back to id 0.
                activityList.Clear();
                Debuger.LogError(list.banners);
                if (null != list)
                {
                    if (!string.IsNullOrEmpty(list.banners))
                    {
                        // Each element of the banners JSON array is stored as its own JSON text
                        // and parsed again whenever it is read.
                        JSONArray activities = JSONArray.Parse(list.banners);
                        if (activities.Length > 0)
                        {
                            foreach (JSONValue activity in activities)
                            {
                                activityList.Add(activity.ToString());
                            }
                            // sortList returns a new list, and activityList is replaced by it.
                            List<string> sortActivityList = sortList(activityList);
                            activityList.Clear();
                            activityList = sortActivityList;
                            if (!isFetchData)
                            {
                                initActivityListFrame(sortActivityList);
                            }
                        }
                    }
                    else
                    {
                        if (!isFetchData)
                        {
                            // An empty banner string shows tip 21000120, but only for a request
                            // made from the UI, not a background fetch.
                            ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000120, null));
                        }
                    }
                }
                else
                {
                    if (!isFetchData)
                    {
                        ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000120, null));
                    }
                }


                // In a background fetch with the main city present, finding any activity of type
                // 26 or 27 closes the overlay and returns early, which skips only the final log
                // line.
                if (isFetchData && MainCityFunc.Instance != null)
                {
                    foreach (var activiyY in activityList)
                    {
                        JSONObject activity = JSONObject.Parse(activiyY);
                        // The type field is read as a string and parsed, so a non-numeric value
                        // throws FormatException.
                        int type = int.Parse(activity.GetString("type"));
                        if (type == 26 || type == 27)
                        {
                            ConnectingFrame.EndConnect();
                            return;
                        }
                    }
                }
            }
            else if (!isFetchData)
            {
                // Registers the battle frame and clears the old tips before they are added again
                // for this reply.
                BattleActivityFrame.Register(true);
                BattleActivityLogic.Instance.ClearTip();

                Debuger.LogError("count  " + list.battles.Count);
                for (int i = 0, count = list.battles.Count; i < count; i++)
                {
                    battle.ListResponse.Detail battleDetail = list.battles[i];
                    // Entries whose id has no s_battle_activities_info data are skipped entirely.
                    s_battle_activities_info.s_battle_activities_info_data data = s_battle_activities_info.GetDataById(battleDetail.id);
                    if (data != null)
                    {
                        bool overTime = false;
                        // open_time is a flat list of slots, four numbers each: begin hour, begin
                        // minute, end hour, end minute. The last four numbers are the final slot,
                        // and overTime depends on its end. For example, with [10,0,12,0,20,0,22,0]
                        // the activity counts as over once now is later than 22:00. The list must
                        // hold at least four numbers.
                        string h2 = battleDetail.open_time[battleDetail.open_time.Count - 4].ToString();
                        string m2 = battleDetail.open_time[battleDetail.open_time.Count - 3].ToString();
                        string h1 = battleDetail.open_time[battleDetail.open_time.Count - 2].ToString();
                        string m1 = battleDetail.open_time[battleDetail.open_time.Count - 1].ToString();
                        if (App.game.timeMgr.NowLaterThanIt(h1, m1))
                        {
                            overTime = true;
                        }
                        string TimeBg = data.image;
                        List<string> OpenTime = new List<string>();
                        // Steps through the slots four numbers at a time, so Count must be a
                        // multiple of four. A slot formatted the same as 0:00–24:00 shows
                        // whole-day text 700430; any other slot shows text 700431 followed by the
                        // time.
                        for (int k = 0, count2 = battleDetail.open_time.Count; k < count2; k += 4)
                        {
                            string time = CommonTools.UIFormatTime(battleDetail.open_time[k], battleDetail.open_time[k + 1], battleDetail.open_time[k + 2], battleDetail.open_time[k + 3]);
                            string str = string.Empty;
                            if (time == CommonTools.UIFormatTime(0, 0, 24, 0))
                            {
                                str = App.game.multiLangMgr.GetText(700430, null);
                            }
                            else
                            {
                                str = App.game.multiLangMgr.GetText(700431, null) + time;
                            }
                            OpenTime.Add(str);
                        }

                        string lvStr = string.Empty;
                        // The level requirement text is filled in only when the player's level is
                        // below the activity's level.
                        if (App.game.localUserData.Level < battleDetail.level)
                        {
                            lvStr = App.game.multiLangMgr.GetText("resource_level", new string[] { battleDetail.level.ToString() });
                        }
                        // 存在battle.value1字段的活动，显示自己的活动次数
                        if (null != BattleActivity.Instance)
                        {
                            string str = string.Empty;
                            // The remaining-challenge text is built for any non-pvp activity whose
                            // value1 is zero or more; a negative value1 leaves it empty.
                            if (battleDetail.value1 >= 0 && "pvp" != data.function)
                            {
                                str = App.game.multiLangMgr.GetText("samsara_remainchallenge", new string[] { battleDetail.value1.ToString() });
                            }

                            bool isJoin = false;
                            // pvp_chaos always counts as joined; every other function uses the
                            // server's join flag.
                            if ("pvp_chaos" == data.function)
                            {
                                isJoin = true;
                            }
                            else
                            {
                                isJoin = battleDetail.join;
                            }

                            // The last argument is true only when escape_time is 0 and value1 is
                            // non-zero.
                            BattleActivity.Instance.AddItem(data.function, data.id.ToString(), App.game.multiLangMgr.GetText(data.name, null), OpenTime, TimeBg, isJoin, overTime, lvStr, str, battleDetail.escape_time == 0 && (battleDetail.value1 != 0));

                            //已参加竞技且有奖励领取时，修改按钮显示。
                            if ("pvp" == data.function)
                            {
                                // The pvp item was just added, so it is the last item (index count
                                // − 1). Its button is enabled and labeled "enter" whatever the
                                // join state, and the reward flag is true only when value1 > 0.
                                int battlerCount = BattleActivity.Instance.GetBattleItemCount();
                                BattleActivityItem item = BattleActivity.Instance.GetBattleItem(battlerCount - 1);
                                item.Attend.ButtonEnable = true;
                                item.attendTitle.text = App.game.multiLangMgr.GetText("button_enter", null);
                                if (battleDetail.value1 > 0)
                                {
                                    BattleActivityLogic.Instance.siglePvpCanGetReward = true;
                                }
                                else
                                {
                                    BattleActivityLogic.Instance.siglePvpCanGetReward = false;
                                }
                                BattleActivity.Instance.SetTip(data.id.ToString(), BattleActivityLogic.Instance.siglePvpCanGetReward);
                                BattleActivityLogic.Instance.pvpJoin = battleDetail.join;
                                // pvpOpenTime keeps the text of the first slot only, and only when
                                // there is at least one slot.
                                if (OpenTime.Count > 0)
                                {
                                    BattleActivityLogic.Instance.pvpOpenTime = OpenTime[0];
                                }
                            }
                        }

                        // A tip is added for any activity with a non-zero value1 that the player's
                        // level allows; CountTip after the loop totals them.
                        if (battleDetail.value1 != 0 && App.game.localUserData.Level >= battleDetail.level)
                        {
                            BattleActivityLogic.Instance.AddTip(data.function, battleDetail.escape_time, false);
                        }
                    }
                }
                BattleActivityLogic.Instance.CountTip();
                App.game.guiMgr.sendEvnet("BattleActivity_Guide", string.Empty);
            }
            else if (null != MainCityFuncFrame.Instance)
            {
                // Main-city background path: it rebuilds tips and independent activities without
                // building the BattleActivity frame.
                BattleActivityLogic.Instance.ClearTip();
                for (int i = 0, count = list.battles.Count; i < count; i++)
                {
                    battle.ListResponse.Detail battleDetail = list.battles[i];
                    s_battle_activities_info.s_battle_activities_info_data data = s_battle_activities_info.GetDataById(battleDetail.id);
                    if (data != null)
                    {
                        if (data.function == "boss")
                        {
                            // -1 marks that no later boss slot was found. The loop picks the first
                            // slot in list order that is not whole-day and starts later than now.
                            // For example, at 15:00 with slots 12:00–13:00 and 20:00–21:00, the
                            // result is hour 20, minute 0.
                            WorldBossPush.hour = -1;
                            WorldBossPush.min = -1;
                            for (int k = 0, count2 = battleDetail.open_time.Count; k < count2; k += 4)
                            {
                                string time = CommonTools.UIFormatTime(battleDetail.open_time[k], battleDetail.open_time[k + 1], battleDetail.open_time[k + 2], battleDetail.open_time[k + 3]);
                                if (time != CommonTools.UIFormatTime(0, 0, 24, 0))
                                {
                                    if (App.game.timeMgr.NowEarlierThanIt(battleDetail.open_time[k].ToString(), battleDetail.open_time[k + 1].ToString()))
                                    {
                                        WorldBossPush.hour = battleDetail.open_time[k];
                                        WorldBossPush.min = battleDetail.open_time[k + 1];
                                        break;
                                    }
                                }
                            }
                        }

                        // For area 1, every slot is registered as a separate independent activity;
                        // CountIndependentActivity runs once after the loop.
                        if (data.area == 1)
                        {
                            for (int k = 0, count2 = battleDetail.open_time.Count; k < count2; k += 4)
                            {
                                BattleActivityLogic.Instance.AddIndependentActivity(data.function, battleDetail.level, App.game.multiLangMgr.GetText(data.name, null), data.icon, battleDetail.open_time[k], battleDetail.open_time[k + 1], battleDetail.open_time[k + 2], battleDetail.open_time[k + 3]);
                            }
                        }

                        if (battleDetail.value1 != 0 && App.game.localUserData.Level >= battleDetail.level)
                        {
                            BattleActivityLogic.Instance.AddTip(data.function, battleDetail.escape_time, false);
                        }

                        //获取竞技场是否有可领取的排名奖励。
                        if ("pvp" == data.function)
                        {
                            // Same reward rule as the UI path (value1 > 0), but no tip is set on
                            // any item.
                            if (battleDetail.value1 > 0)
                            {
                                BattleActivityLogic.Instance.siglePvpCanGetReward = true;
                            }
                            else
                            {
                                BattleActivityLogic.Instance.siglePvpCanGetReward = false;
                            }
                        }
                    }
                }
                BattleActivityLogic.Instance.CountIndependentActivity();
                BattleActivityLogic.Instance.CountTip();
            }

            // Runs for every branch, including background fetches where no overlay was opened and
            // the main-city branch being skipped because MainCityFuncFrame is absent.
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseBattleActivities");
        }
        /// <summary>
        /// Reads each activity's order_num, sorts with SortByOrder and then adds the items in
        /// reverse. The result is in descending string order of order_num, not numeric order. For
        /// example, orders 2, 10, 9 sort ascending as "10","2","9" and come out as 9, 2, 10. An
        /// empty input gives a new empty list. List.Sort is not stable, so activities with equal
        /// orders may come out in either order.
        /// </summary>
        static List<string> sortList(List<string> activities)
        {
            List<string> sortActivities = new List<string>();
            if (activities.Count <= 0)
            {
                return sortActivities;
            }


            //将活动按照序号排序
            List<ActivityInfo> jsonOrder = new List<ActivityInfo>();
            for (int i = 0; i < activities.Count; i++)
            {
                JSONObject temp = JSONObject.Parse(activities[i]);
                int orderID = (int)temp.GetNumberOrStr("order_num");
                ActivityInfo t = new ActivityInfo(orderID, activities[i]);
                jsonOrder.Add(t);
            }
            jsonOrder.Sort(SortByOrder);
            for (int i = jsonOrder.Count - 1; i >= 0; i--)
            {
                sortActivities.Add(jsonOrder[i].js);
            }
            return sortActivities;
        }
        /// <summary>
        /// Compares the decimal text of the two orders with string.Compare, which is
        /// culture-sensitive, rather than comparing the numbers.
        /// </summary>
        public static int SortByOrder(ActivityInfo a, ActivityInfo b)
        {
            return string.Compare(a.orderID.ToString(), b.orderID.ToString());
        }
        /// <summary>
        /// With no activities it shows tip 21000120 and returns before registering the list frame.
        /// Otherwise it parses each activity's fields and adds one row per activity to
        /// ActivityList.
        /// </summary>
        static void initActivityListFrame(List<string> activities)
        {
            if (activities.Count > 0)
            {
                ActivityListFrame.Register(true);
            }
            else
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000120, null));
                return;
            }

            for (int i = 0; i < activities.Count; i++)
            {
                JSONObject temp = JSONObject.Parse(activities[i]);
                int type = int.Parse(temp.GetString("type"));
                int id = (int)temp.GetNumberOrStr("id");
                // The key joins type and id, for example type 5 and id 301 give "5,301". It is
                // passed as both of the first two arguments of addActivity.
                string key = type.ToString() + "," + id.ToString();
                string bannerPath = temp.GetString("base_pic");
                int non_banner = int.Parse(temp.GetString("size"));
                long showNewTime_1 = (long)temp.GetNumberOrStr("show_new_date_1");
                long showNewTime_2 = (long)temp.GetNumberOrStr("show_new_date_2");
                long showActivityC = (long)temp.GetNumberOrStr("show_begin_time");
                long showActivityE = (long)temp.GetNumberOrStr("show_end_time");
                long beginTime = (long)temp.GetNumberOrStr("begin_date");
                long endTime = (long)temp.GetNumberOrStr("end_date");
                string strTime = string.Empty;
                // A "datetime" array [Bh, Bm, Eh, Em] gives one daily time range. Without it, only
                // WEEKACTIVITY builds time text, from activity_time; every other type keeps an
                // empty strTime.
                if (temp.ContainsKey("datetime"))
                {
                    JSONArray activityTimes = JSONArray.Parse(temp.GetValue("datetime").ToString());
                    int Bh = int.Parse(activityTimes[0].ToString());
                    int Bm = int.Parse(activityTimes[1].ToString());
                    int Eh = int.Parse(activityTimes[2].ToString());
                    int Em = int.Parse(activityTimes[3].ToString());
                    strTime = CommonTools.UIFormatTime(Bh, Bm, Eh, Em);
                }
                else
                {
                    switch (type)
                    {
                        case (int)ActivityType.WEEKACTIVITY:
                            // Each activity_time entry is a [begin, end] timestamp pair. Ranges
                            // whose begin falls on today's day of the month are appended, each
                            // followed by three spaces. The loop stops at the first pair that
                            // begins on a later day. Only Day is compared, not month. For example,
                            // on day 14 with two pairs on day 14 and one on day 15, both day-14
                            // ranges are appended and the loop stops at the day-15 pair.
                            DateTime nowTime = CommonTools.getCurrentDate(currentTime);
                            JSONArray activityDate = JSONArray.Parse(temp.GetValue("activity_time").ToString());
                            foreach (JSONValue array in activityDate)
                            {
                                JSONArray date = JSONArray.Parse(array.ToString());
                                long date1 = long.Parse(date[0].ToString());
                                long date2 = long.Parse(date[1].ToString());
                                DateTime Begin = CommonTools.getCurrentDate(date1);
                                DateTime End = CommonTools.getCurrentDate(date2);
                                if (nowTime.Day == Begin.Day)
                                {
                                    strTime += CommonTools.UIFormatTime(Begin.Hour, Begin.Minute, End.Hour, End.Minute) + "   ";
                                }
                                else if (nowTime.Day < Begin.Day)
                                {
                                    break;
                                }
                            }
                            break;
                    }
                }

                string name = temp.GetString("name");
                string describe = temp.GetString("describe");
                int rate = 0;
                // rate stays 0 when the field is empty.
                if (!string.IsNullOrEmpty(temp.GetString("rate")))
                {
                    rate = int.Parse(temp.GetString("rate"));
                }
                DateTime startData = CommonTools.getCurrentDate(beginTime);
                DateTime overData = CommonTools.getCurrentDate(endTime);
                // Text 21000000 is filled with start month, start day, end month and end day, in
                // that order.
                string activityTime = App.game.multiLangMgr.GetText(21000000, new string[] { startData.Month.ToString(), startData.Day.ToString(), overData.Month.ToString(), overData.Day.ToString() });
                // Both checks are inclusive at each end: isNew uses show_new_date_1..2, and
                // ingActivity uses begin_date..end_date.
                bool isNew = currentTime >= showNewTime_1 && currentTime <= showNewTime_2 ? true : false;
                bool ingActivity = currentTime >= beginTime && currentTime <= endTime ? true : false;
                // For example, beginTime 1000 and currentTime 400 give 600. An activity that has
                // already begun gives a negative value, which is clamped to 0. The difference is
                // cast to int.
                int start = (int)(beginTime - currentTime);//活动开始倒计时剩余时间；可能<0，<0时为活动已开始
                if (start < 0)
                {
                    start = 0;//开始时间<0时赋值为0直行活动判断开始条件
                }
                // Id 0 is never recorded, and for a repeated id the first type stored is kept.
                if (id != 0 && !ActivityListFrame.activityInfo.ContainsKey(id))
                {
                    ActivityListFrame.activityInfo.Add(id, type);
                }
                if (ActivityList.Instance != null)
                {
                    // The red point is shown when the size field is below 1.
                    bool showRedPoint = non_banner < 1 ? true : false;
                    ActivityList.Instance.addActivity(key, key, name, strTime, activityTime, bannerPath, isNew, rate, ingActivity, describe, showRedPoint, start);
                }
            }
            // Called once, after every row has been added.
            ActivityList.Instance.setBottom();
        }

        /// <summary>
        /// Returns the first stored JSON string whose type matches. When ID is non-zero, the
        /// string's "id" (read with GetNumber) must also match. Returns null when nothing matches,
        /// including when activityList is empty.
        /// </summary>
        public static string getJasonAryByType(int Type, int ID = 0)
        {
            foreach (string array in activityList)
            {
                JSONObject jsonObject = JSONObject.Parse(array);
                int type = int.Parse(jsonObject.GetString("type"));
                if (type == Type)
                {
                    if (ID != 0)
                    {
                        int id = (int)jsonObject.GetNumber("id");
                        if (id == ID)
                        {
                            return array;
                        }
                    }
                    else
                    {
                        return array;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 获取公费活动信息
        /// </summary>
        public static void SendGFActivity()
        {
            // Uses the id of the first GrowthFundNew entry in activityList, or 0 if there is none.
            // It sets ActivityListFrame.activityType and ActivityFrame.activityID, records the
            // id-to-type pair if it is missing, and then hands the request to MsgRechargeActivity.
            // No overlay is started here.
            int ID = 0;
            ActivitySubject as1 = new ActivitySubject();
            for (int i = 0; i < activityList.Count; i++)
            {
                JSONObject temp = JSONObject.Parse(activityList[i]);
                int type = int.Parse(temp.GetString("type"));
                if (type == (int)ActivityType.GrowthFundNew)
                {
                    ID = (int)temp.GetNumberOrStr("id");
                    break;
                }
            }
            as1.type = ActivityType.GrowthFundNew;
            as1.activity_id = ID;
            ActivityListFrame.activityType = as1.type;
            ActivityFrame.activityID = ID;
            if (!ActivityListFrame.activityInfo.ContainsKey(ID))
            {
                ActivityListFrame.activityInfo.Add(ID, (int)ActivityType.GrowthFundNew);
            }
            MsgRechargeActivity.SendActivityShow(as1);
        }
        /// <summary>
        /// 首充大丰礼,活动ID未知
        /// </summary>
        public static void SendFirstRechargeActivity()
        {
            // Same steps as SendGFActivity, but for the first RechargeFrist entry; the id stays 0
            // when activityList has no such entry.
            int ID = 0;
            ActivitySubject as1 = new ActivitySubject();
            for (int i = 0; i < activityList.Count; i++)
            {
                JSONObject temp = JSONObject.Parse(activityList[i]);
                int type = int.Parse(temp.GetString("type"));
                if (type == (int)ActivityType.RechargeFrist)
                {
                    ID = (int)temp.GetNumberOrStr("id");
                    break;
                }
            }
            as1.type = ActivityType.RechargeFrist;
            as1.activity_id = ID;
            ActivityListFrame.activityType = as1.type;
            ActivityFrame.activityID = ID;
            if (!ActivityListFrame.activityInfo.ContainsKey(ID))
            {
                ActivityListFrame.activityInfo.Add(ID, (int)ActivityType.RechargeFrist);
            }
            MsgRechargeActivity.SendActivityShow(as1);
        }
        #endregion 通用活动
    }
}
