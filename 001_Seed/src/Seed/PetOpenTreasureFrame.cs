/*
 * Drives the pet treasure-draw window. It picks config rows that match the player's level, fills
 * the shared PetOpenTreasure view with costs, drop previews and balances, and ticks free-draw
 * countdowns every frame. Button events registered in RegisterEvents send draw, lookup or exchange
 * requests through MsgGift, MsgShop and MsgRechargeActivity. Replies come back through
 * ResponseFindLucky, ResponseReceiveLucky and OnActivityRankInfoResponse, which update the view
 * and pass draw results on to PetOpenTreasureEffectFrame. The static Instance is set in
 * RegisterEvents and cleared in UnRegisteEvents, and the activity fields must be set before
 * InitStart for the activity panel to use them.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using gift;
using lib;
using System.Text;
using System.Linq;
namespace Seed
{
    /// <summary>
    /// GUIFrame whose handlers write into the PetOpenTreasure view singleton. Each draw button
    /// records whether it asked for one or ten draws, so the later reply can show the matching
    /// cost.
    /// </summary>
    class PetOpenTreasureFrame : GUIFrame
    {
        // 是否点了购买按钮
        private bool ispurchase;
        public bool isGuide;

        #region 协议数据
        //资源抽奖
        private int remainLuckTimeRes = 9;
        /// <summary>
        /// Id of the level-matched type 6 row in s_treasure_huodong_info, chosen in InitStart. It
        /// stays 0 if no row matched on the first run.
        /// </summary>
        private int treasureIdRes;
        /// <summary>
        /// Seconds left on the resource free-draw countdown. Update and TimePausedEvent decrement
        /// it, and RefreshTimeRes clamps it to 0.
        /// </summary>
        private int remainTimeRes;
        /// <summary>
        /// Accumulated frame time in seconds. Each time it passes 1, one second is spent on a
        /// single countdown tick.
        /// </summary>
        private float needRefreshTimeRes;

        //钻石抽奖
        private bool isTenReceiveLuckRes = true;
        /// <summary>
        /// Diamond counterpart of remainLuckTimeRes, with the same 1..10 range after a draw reply.
        /// </summary>
        private int remainLuckTimeDia = 9;
        private bool isTenReceiveLuckDia = true;
        /// <summary>
        /// Id of the level-matched type 5 row, which supplies the diamond costs and the ticket item
        /// id.
        /// </summary>
        private int treasureIdDia;
        private int remainTimeDia;
        private float needRefreshTimeDia;
        /// <summary>
        /// Set when the rank lookup is requested. The next integral reply with valid times opens
        /// the exchange board and clears this flag.
        /// </summary>
        private bool openScoreBoard;

        public string base_pic = string.Empty;                             //图标
        /// <summary>
        /// Matched against the type column of s_resources_info to find the activity cost icon. A
        /// value with no matching row makes the [0] lookup throw.
        /// </summary>
        public int currency = 7;                                       //使用资源
        public string summary = string.Empty;                                 //标题
        public string actName = string.Empty;                                 //活动名称
        public string describe = string.Empty;                                //抽奖说明
        /// <summary>
        /// Converted with TimeMgr.FormatStamp. A begin_date of 0 hides the activity button and
        /// skips the activity time label.
        /// </summary>
        public long begin_date;                                           //活动开始时间
        public long end_date;                                             //活动结束时间
        /// <summary>
        /// Entries are separated by ';'. Each entry is a ','-separated list whose first field is
        /// the type; types 5, 13 and 17 also read an id from the second field. InitStart fills the
        /// previews only when both this and tenDrop are non-empty.
        /// </summary>
        public string oneDrop = string.Empty;                                 //活动宝箱内容
        public string tenDrop = string.Empty;                                 //活动宝箱提升内容
        /// <summary>
        /// Shown on the activity cost labels and copied to the effect frame after an activity draw.
        /// </summary>
        public int one_price;                                         //活动单次抽奖价格
        public int ten_price;                                         //活动十次抽奖价格
        /// <summary>
        /// Sent with each activity draw request and forwarded to the effect frame together with the
        /// draw results.
        /// </summary>
        public int activityId;

        //新钻石抽奖信息
        public int diamondFreeLeftTime;                                    //钻石免费抽剩余时间
        /// <summary>
        /// Frame-time accumulator for diamondFreeLeftTime. Unlike the other two accumulators, it
        /// ticks at &gt;= 1 rather than &gt; 1.
        /// </summary>
        private float diamondFreeTimeDelta;
        private static System.Comparison<gift.ActivityIntegralResponse.IntegralInfo> dv;
        /// <summary>
        /// Scratch buffer shared by both countdown formatters. It is cleared before each use, so
        /// its text is only valid until the next refresh.
        /// </summary>
        private StringBuilder serializeStr = new StringBuilder();
        #endregion

        private int currentPackt;
        /// <summary>
        /// Item id read from the diamond config row in InitStart. Its bag count decides whether
        /// single diamond draws show a ticket cost.
        /// </summary>
        private int ticketID;
        /// <summary>
        /// Set in RegisterEvents and nulled in UnRegisteEvents. Members that go through Instance
        /// throw a NullReferenceException outside that window.
        /// </summary>
        public static PetOpenTreasureFrame Instance = null;
        /// <summary>
        /// Writes through Instance rather than this, so the frame must be registered. The flag
        /// makes closing refresh the system comment.
        /// </summary>
        public void Set_ispurchase()
        {
            Instance.ispurchase = true;
        }
        /// <summary>
        /// Write-only setters let outside code push protocol values into the counters and
        /// countdowns. Countdown values appear on screen at the next Update tick or refresh.
        /// </summary>
        public int RemainLuckTimeRes
        {
            set
            {
                remainLuckTimeRes = value;
            }
        }
        public int RemainTimeRes
        {
            set
            {
                remainTimeRes = value;
            }
        }
        public float NeedRefreshTimeRes
        {
            set
            {
                needRefreshTimeRes = value;
            }
        }
        public int RemainLuckTimeDia
        {
            set
            {
                remainLuckTimeDia = value;
            }
        }
        public int RemainTimeDia
        {
            set
            {
                remainTimeDia = value;
            }
        }
        public float NeedRefreshTimeDia
        {
            set
            {
                needRefreshTimeDia = value;
            }
        }

        /// <summary>
        /// Registers the frame type under the name PetOpenTreasure, which CloseFrame and UnRegister
        /// also use.
        /// </summary>
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PetOpenTreasureFrame>("PetOpenTreasure");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PetOpenTreasure", false);
        }

        /// <summary>
        /// Instance is assigned first because the time-pause registration at the end reads it.
        /// Besides the GUI events, integral replies, resource syncs and app pauses are also routed
        /// to this frame.
        /// </summary>
        public override void RegisterEvents()
        {
            Instance = this;
            SyncResourceLogic.Instance.RegisterSync(Sync);
            App.game.guiMgr.RegisterEvent("PetOpenTreasure_Diamond_One", PetOpenTreasure_Diamond_One);
            App.game.guiMgr.RegisterEvent("PetOpenTreasure_Diamond_Ten", PetOpenTreasure_Diamond_Ten);
            App.game.guiMgr.RegisterEvent("PetOpenTreasure_Res_One", PetOpenTreasure_Res_One);
            App.game.guiMgr.RegisterEvent("PetOpenTreasure_Res_Ten", PetOpenTreasure_Res_Ten);
            App.game.guiMgr.RegisterEvent("EXCHANGE_JOIN", OnLookupRankDetail);
            App.game.guiMgr.RegisterEvent("LOTTERY_EXCHANGE", OnExchange);
            App.game.guiMgr.RegisterEvent("PetOpenTreasure_Equipment", PetOpenTreasure_Equipment);
            App.game.guiMgr.RegisterEvent("PetOpenTreasure_Active", PetOpenTreasure_Active);
            App.game.guiMgr.RegisterEvent("PetOpenTreasure_Close", PetOpenTreasure_Close);
            App.game.guiMgr.RegisterEvent("PetOpenTreasure_Show", PetOpenTreasure_Show);
            App.game.guiMgr.RegisterEvent("PetOpenTreasure_Change", PetOpenTreasure_Change);
            App.game.guiMgr.RegisterEvent("PetOpenTreasure_ActTreasure", PetOpenTreasure_ActTreasure);
            App.game.guiMgr.RegisterEvent("PetOpenTreasure_ActClickItem", PetOpenTreasure_ActClickItem);
            App.game.guiMgr.RegisterEvent("PetOpenTreasure_ActOne", PetOpenTreasure_ActOne);
            App.game.guiMgr.RegisterEvent("PetOpenTreasure_ActTen", PetOpenTreasure_ActTen);
            // Added with +=, so it sits alongside any other subscribers.
            MsgGift.onActivityIntegralResponse += OnActivityRankInfoResponse;
            App.game.localUserData.RegisterSyncLab(UpdateResLab);
            App.game.timeMgr.RegisterTimePausedEvent(Instance.TimePausedEvent);
        }

        /// <summary>
        /// The time-pause handler is unregistered before Instance is nulled, because that call
        /// reads Instance.
        /// </summary>
        public override void UnRegisteEvents()
        {
            App.game.localUserData.UnRegisterSyncLab(UpdateResLab);
            App.game.timeMgr.UnRegisterTimePausedEvent(Instance.TimePausedEvent);
            Instance = null;
            SyncResourceLogic.Instance.UnregisterSync(Sync);
            App.game.guiMgr.UnRegisterEvent("PetOpenTreasure_Diamond_One");
            App.game.guiMgr.UnRegisterEvent("PetOpenTreasure_Diamond_Ten");
            App.game.guiMgr.UnRegisterEvent("PetOpenTreasure_Res_One");
            App.game.guiMgr.UnRegisterEvent("PetOpenTreasure_Res_Ten");
            App.game.guiMgr.UnRegisterEvent("EXCHANGE_JOIN");
            App.game.guiMgr.UnRegisterEvent("LOTTERY_EXCHANGE");
            App.game.guiMgr.UnRegisterEvent("PetOpenTreasure_Equipment");
            App.game.guiMgr.UnRegisterEvent("PetOpenTreasure_Active");
            App.game.guiMgr.UnRegisterEvent("PetOpenTreasure_Change");
            App.game.guiMgr.UnRegisterEvent("PetOpenTreasure_Show");
            App.game.guiMgr.UnRegisterEvent("PetOpenTreasure_ActTreasure");
            App.game.guiMgr.UnRegisterEvent("PetOpenTreasure_ActClickItem");
            App.game.guiMgr.UnRegisterEvent("PetOpenTreasure_ActOne");
            App.game.guiMgr.UnRegisterEvent("PetOpenTreasure_ActTen");
            // Assigning null drops every handler on this event, not only the one added in
            // RegisterEvents.
            MsgGift.onActivityIntegralResponse = null;
        }

        /// <summary>
        /// Linear search for the first entry whose role_id equals the local user id. It returns
        /// null when the player is absent, and a null list throws.
        /// </summary>
        public static gift.ActivityIntegralResponse.IntegralInfo GetPlayerRankInfo(List<gift.ActivityIntegralResponse.IntegralInfo> info)
        {
            foreach (var v in info)
            {
                if (v.role_id == App.game.localUserData.UserID)
                {
                    return v;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the number of the first row whose inclusive level_min..level_max range contains
        /// rank, or 0 if none does. For example, with rows 1-1 giving 500 and 2-10 giving 200, rank
        /// 4 returns 200 and rank 11 returns 0.
        /// </summary>
        public static int GetExchangeRankBonus(int rank, List<s_integral_info.s_integral_info_data> bonusCriteria)
        {
            foreach (var v in bonusCriteria)
            {
                if (rank >= v.level_min && rank <= v.level_max)
                {
                    return v.number;
                }
            }
            return 0;
        }

        /// <summary>
        /// Clears the purchase flag on each start, then sets the equipment raffle icon and its text
        /// from MsgGift.equipActivityOpen. It reads Instance, so RegisterEvents must have run
        /// first.
        /// </summary>
        public override void Start()
        {
            base.Start();
            Instance.ispurchase = false;
            PetOpenTreasure.Instance.setEquipRaffleIcon(MsgGift.equipActivityOpen);
            var equipLab = MsgGift.equipActivityOpen ? App.game.multiLangMgr.GetText(21000097) : App.game.multiLangMgr.GetText(21000096);
            PetOpenTreasure.Instance.setEquipRaffleLab(equipLab);
        }

        public override void Update()
        {
            base.Update();
            //通过协议亦可调整剩余时间;
            needRefreshTimeRes += Time.deltaTime;
            if (remainTimeRes > 0 && needRefreshTimeRes > 1)
            {
                --needRefreshTimeRes;
                --remainTimeRes;
                RefreshTimeRes();
            }
            
            // Same pattern for the diamond countdown. RefreshTimeDia skips drawing while a free
            // diamond time is running.
            needRefreshTimeDia += Time.deltaTime;
            if (remainTimeDia > 0 && needRefreshTimeDia > 1)
            {
                --needRefreshTimeDia;
                --remainTimeDia;
                RefreshTimeDia();
            }
			
			// Free diamond countdown; >= 1 lets exactly one second tick too. While time remains,
			// the free label shows it. On the frame it reaches 0, both cost labels go back to the
			// original price texts and every discount field is cleared.
			diamondFreeTimeDelta += Time.deltaTime;
            if (diamondFreeTimeDelta >= 1 && diamondFreeLeftTime > 0)
            {
                --diamondFreeTimeDelta;
                --diamondFreeLeftTime;

                if (diamondFreeLeftTime > 0)
                {
                    PetOpenTreasure.Instance.OneDiamondFreelabel = App.game.multiLangMgr.GetText("hint_free_diamond_time", CommonTools.FormatTime(diamondFreeLeftTime));
                }
                else
                {
                    PetOpenTreasure.Instance.OneCostDiamondlabel = PetOpenTreasure.Instance.lblOneTimeOriginPrice.text;
                    PetOpenTreasure.Instance.TenCostDiamondlabel = PetOpenTreasure.Instance.lblTenTimeOriginPrice.text;
                    // Both DiscountInfo values carry only empty strings, so SetDiscountInfo
                    // receives nothing to display.
                    PetOpenTreasure.DiscountInfo discountInfo = new PetOpenTreasure.DiscountInfo();
                    discountInfo.discountRatio = string.Empty;
                    discountInfo.originalPrice = string.Empty;
                    discountInfo.rewardIcon = string.Empty;
                    discountInfo.rewardNum = string.Empty;

                    PetOpenTreasure.DiscountInfo tempDiscountInfo = new PetOpenTreasure.DiscountInfo();
                    tempDiscountInfo.discountRatio = string.Empty;
                    tempDiscountInfo.originalPrice = string.Empty;
                    tempDiscountInfo.rewardIcon = string.Empty;
                    tempDiscountInfo.rewardNum = string.Empty;

                    PetOpenTreasure.Instance.SetDiscountInfo(string.Empty, discountInfo, tempDiscountInfo);
                }

            }
        }

        /// <summary>
        /// Activity draws send the PetActivity type with activityId, where false asks for one draw
        /// and true for ten. No local balance check is made.
        /// </summary>
        private void PetOpenTreasure_ActOne(string msg)
        {
            MsgGift.SendReceiveLucky(MsgGift.OpenTreasureTypeE.PetActivity, false, activityId);
        }

        private void PetOpenTreasure_ActTen(string msg)
        {
            MsgGift.SendReceiveLucky(MsgGift.OpenTreasureTypeE.PetActivity, true, activityId);
        }

        /// <summary>
        /// msg is the slot index on the current page, and it is turned into a global index. For
        /// example, page 2 with 8 slots per page and msg 3 gives 2*8+3 = 19. Tips show only for a
        /// non-negative objItemID, which InitStart sets for type 5 and 13 entries. A non-numeric
        /// msg makes int.Parse throw.
        /// </summary>
        private void PetOpenTreasure_ActClickItem(string msg)
        {
            int index = int.Parse(msg);
            index = PetOpenTreasure.Instance.PetOpenTreasureCtr.curPageNum * PetOpenTreasure.Instance.PetOpenTreasureCtr.GetPerpageCount() + index;
            OpenTreasureItem item = PetOpenTreasure.Instance.PetOpenTreasureCtr.GetItemByIndex(index);
            if (item.objItemID >=0)
            {
                ToolTipsMgr.Instance.CreateItemTips(item.objItemID, item.icon.transform.position, 5); 
            }
            
        }


        /// <summary>
        /// Refreshes the system comment only if a purchase was flagged since Start, then closes and
        /// unregisters the frame.
        /// </summary>
        public void PetOpenTreasure_Close() 
        {
            if (Instance.ispurchase)
            {
                CommentFrame.RefreshComment(CommentType.system);
            }
            App.game.guiMgr.CloseFrame("PetOpenTreasure");
            UnRegister();
        }
        private void PetOpenTreasure_Change(string msg)
        {
            // Moves both the normal and the activity panels back.
            PetOpenTreasure.Instance.move.MoveToBack(null);
            PetOpenTreasure.Instance.ActivityMove.MoveToBack(null);
        }

        /// <summary>
        /// Shows the preview and hides the treasure panel by scale, which keeps both objects
        /// active. PetOpenTreasure_ActTreasure does the reverse.
        /// </summary>
        private void PetOpenTreasure_Show(string msg)
        {
            PetOpenTreasure.Instance.PreviewObj.transform.localScale = Vector3.one;
            PetOpenTreasure.Instance.TreasureObj.transform.localScale = Vector3.zero;
        }
        private void PetOpenTreasure_ActTreasure(string msg)
        {
            PetOpenTreasure.Instance.PreviewObj.transform.localScale = Vector3.zero;
            PetOpenTreasure.Instance.TreasureObj.transform.localScale = Vector3.one;
        }
        private void PetOpenTreasure_Diamond_One(string msg)
        {
            // The cost label text is parsed as the price and compared with blue plus red diamonds.
            // If the player has too few, recharge tips show and nothing is sent. When InitStart
            // put a ticket count in this label, that count is what gets compared.
            if (int.Parse(PetOpenTreasure.Instance.oneCostDiamondlabel.text) > ((int)App.game.localUserData.Diaminds_Blue + (int)App.game.localUserData.Diaminds_Red))
            {
                CommonBuyFrame.ShowTips(App.game.multiLangMgr.GetText(21000263), App.game.multiLangMgr.GetText(21000268), "recharge");
                return;
            }
            // Recorded before sending so ResponseReceiveLucky can choose the single-draw cost.
            isTenReceiveLuckDia = false;
            MsgGift.SendReceiveNormalLucky(treasureIdDia, false, false);
        }
        private void PetOpenTreasure_Diamond_Ten(string msg)
        {
            // Same balance check as the single draw, but against the ten-draw label.
            if (int.Parse(PetOpenTreasure.Instance.tenCostDiamondlabel.text) > ((int)App.game.localUserData.Diaminds_Blue + (int)App.game.localUserData.Diaminds_Red))
            {
                CommonBuyFrame.ShowTips(App.game.multiLangMgr.GetText(21000263), App.game.multiLangMgr.GetText(21000268), "recharge");
                return;
            }
            isTenReceiveLuckDia = true;
            MsgGift.SendReceiveNormalLucky(treasureIdDia, true, false);
        }
        /// <summary>
        /// Resource draws are sent without a local balance check; only the one or ten flag is
        /// recorded.
        /// </summary>
        private void PetOpenTreasure_Res_One(string msg)
        {
            isTenReceiveLuckRes = false;
            MsgGift.SendReceiveNormalLucky(treasureIdRes, false, false);
        }
        private void PetOpenTreasure_Res_Ten(string msg)
        {
            isTenReceiveLuckRes = true;
            MsgGift.SendReceiveNormalLucky(treasureIdRes, true, false);
        }
        private void PetOpenTreasure_Equipment(string msg)
        {
            // Requests the equipment draw data, then closes this frame.
            MsgGift.SendFindLucky(MsgGift.OpenTreasureTypeE.EquipActivity);
            PetOpenTreasure_Close();
        }
        private void PetOpenTreasure_Active(string msg)
        {
            // Requests the recharge activity view, then closes this frame.
            MsgRechargeActivity.SendActivityShow(null);
            PetOpenTreasure_Close();
        }

        /// <summary>
        /// String overload that the PetOpenTreasure_Close GUI event is bound to.
        /// </summary>
        private void PetOpenTreasure_Close(string msg)
        {
            PetOpenTreasure_Close();
        }

        /// <summary>
        /// Id of the level-matched type 2 row, which is used for activity draw costs.
        /// </summary>
        private int treasurehuodongId;
        //初始化数据;
        public void InitStart()
        {
            // Scans rows with ids 1..count. For types 2, 6 and 5, it keeps the id of the last row
            // whose level range contains the player's level, since later matches overwrite earlier
            // ones. A type with no match keeps its previous id.
            int count = s_treasure_huodong_info.GetDataCount();
            s_treasure_huodong_info.s_treasure_huodong_info_data ss = null;
            for (int i = 0; i < count;++i )
            {
                ss = s_treasure_huodong_info.GetDataById(i + 1);
                if (ss!=null)
                {
                    if (ss.level_min <= App.game.localUserData.Level && ss.level_max >= App.game.localUserData.Level && ss.type == 2)
                    {
                        treasurehuodongId = i + 1;
                    }
                    if (ss.level_min <= App.game.localUserData.Level && ss.level_max >= App.game.localUserData.Level && ss.type == 6)
                    {
                        treasureIdRes = i + 1;
                    }
                    if (ss.level_min <= App.game.localUserData.Level && ss.level_max >= App.game.localUserData.Level && ss.type == 5)
                    {
                        treasureIdDia = i + 1;
                    }
                }
            }

            // The activity window is compared by calendar date, ignoring the time of day.
            var now = CommonTools.getCurrentDate(MsgActivities.currentTime).Date;
            //活动按钮控制;
            PetOpenTreasure.Instance.ActivityBtn.transform.localScale = Vector3.zero;
            // The button is shown only when begin_date is set and today falls within begin..end
            // inclusive, compared by date. In that case the normal panel is pushed to x = 1200 and
            // the activity panel moves to the origin.
            if (begin_date != 0)
            {
                PetOpenTreasure.Instance.ActivityTimeLabel.text = App.game.multiLangMgr.GetText(21000010, TimeMgr.FormatStamp(begin_date).Year.ToString()
                            , TimeMgr.FormatStamp(begin_date).Month.ToString()
                            , TimeMgr.FormatStamp(begin_date).Day.ToString()
                            , TimeMgr.FormatStamp(end_date).Month.ToString()
                            , TimeMgr.FormatStamp(end_date).Day.ToString());
                if (now >= TimeMgr.FormatStamp(begin_date).Date)
                {
                    if (now <= TimeMgr.FormatStamp(end_date).Date)
                    {
                        PetOpenTreasure.Instance.move.gameObject.transform.localPosition = new Vector3(1200,0,0);
                        PetOpenTreasure.Instance.ActivityMove.gameObject.transform.localPosition = Vector3.zero;
                        PetOpenTreasure.Instance.ActivityBtn.transform.localScale = Vector3.one;
                    }
                }
            }
            ss = s_treasure_huodong_info.GetDataById(treasurehuodongId);
            //活动宝箱内容配置;
            if (!string.IsNullOrEmpty(oneDrop) && !string.IsNullOrEmpty(tenDrop))
            {
                string[] oneSet = oneDrop.Split(';');
                string[] tenSet = tenDrop.Split(';');
                // Page count is the ceiling of all entries divided by slots per page. For example,
                // 5 one-draw and 6 ten-draw entries with 8 slots per page give ceil(11/8) = 2
                // pages.
                int totalCount = Mathf.CeilToInt((float)(oneSet.Length + tenSet.Length)/ PetOpenTreasure.Instance.PetOpenTreasureCtr.GetPerpageCount());

                PetOpenTreasure.Instance.PetOpenTreasureCtr.AddPages(totalCount);
                OpenTreasureItem item = null;
                // icon is not reset per entry, so types 6 and unlisted types reapply the previous
                // entry's icon, or the empty string for the first entry. quality and the chip flag
                // are reset for every entry.
                int type = 0;
                string icon = string.Empty;
                int quality = 1;
                bool isShowIconChip = false;
                for (int i = 0; i < oneSet.Length; i++)
                {
                    quality = 1;
                    isShowIconChip = false;
                    // Field [0] is the type and [1] is the id read by types 5, 13 and 17. If one
                    // of those types lacks [1], the read throws.
                    string[] itemDetail = oneSet[i].Split(',');
                    type = int.Parse( itemDetail[0]);
                    // One-draw entries take slots 0 to oneSet.Length-1.
                    item = PetOpenTreasure.Instance.PetOpenTreasureCtr.GetItemByIndex(i);
                    switch (type)
                    {
                        case 1:
                            icon = "exp_icon2";
                            break;
                        case 2:
                            icon = "jinbi_icon";
                            break;
                        case 3:
                        case 4:
                            icon = "coin_icon";
                            break;
                        case 5:
                            // The item config gives the icon and quality, and bigtype 3 turns on
                            // the chip overlay. objItemID is set so that clicking the slot shows
                            // tips.
                            var itemConfig = s_item_info.GetDataById(int.Parse(itemDetail[1]));
                            icon = itemConfig.icon;
                            item.objItemID = int.Parse(itemDetail[1]);
                            quality = itemConfig.quality;
                            if (itemConfig.bigtype == 3)
	                        {
		                        isShowIconChip = true;
	                        }
                            break;
                        case 6:
                            break;
                        case 7:
                            icon = "jingqi_icon";
                            break;
                        case 8:
                            icon = "taofadian_icon";
                            break;
                        case 9:
                            icon = "petsoul_icon";
                            break;
                        case 11:
                            icon = "zihun_icon";
                            break;
                        case 17:
                            // The icon comes from the resources package, looked up by the id in
                            // [1].
                            icon = CommonTools.GetPackageResIconName((int)ItemInstance.type.resources, int.Parse(itemDetail[1]));
                            break;
                        case 13:
                            var petItemConfig = s_item_info.GetDataById(int.Parse(itemDetail[1]));
                            icon = petItemConfig.icon;
                            item.objItemID = int.Parse(itemDetail[1]);
                            quality = petItemConfig.quality;
                            if (petItemConfig.bigtype == 3)
                            {
                                isShowIconChip = true;
                            }
                            break;
                        default:
                            break;
                    }
                    item.icon.SetTexture(icon);
                    item.SetQuality(quality);
                    item.iconChip.enabled = isShowIconChip;
                }

                for (int i = 0; i < tenSet.Length; i++)
                {
                    quality = 1;
                    isShowIconChip = false;
                    string[] itemDetail = tenSet[i].Split(',');
                    type = int.Parse(itemDetail[0]);
                    // Ten-draw entries follow directly after the one-draw entries, at slot
                    // oneSet.Length + i.
                    item = PetOpenTreasure.Instance.PetOpenTreasureCtr.GetItemByIndex(oneSet.Length + i);
                    switch (type)
                    {
                        case 1:
                            icon = "exp_icon2";
                            break;
                        case 2:
                            icon = "jinbi_icon";
                            break;
                        case 3:
                        case 4:
                            icon = "coin_icon";
                            break;
                        case 5:
	                        // In this list, type 5 looks up the item config by its id, and
	                        // objItemID keeps the same id.
	                        var itemConfig = s_item_info.GetDataById(int.Parse(itemDetail[1]));
	                        icon = itemConfig.icon;
	                        item.objItemID = int.Parse(itemDetail[1]);
	                        quality = itemConfig.quality;
	                        if (itemConfig.bigtype == 3)
	                        {
	                            isShowIconChip = true;
	                        }
                            break;
                        case 6:
                            break;
                        case 7:
                            icon = "jingqi_icon";
                            break;
                        case 8:
                            icon = "taofadian_icon";
                            break;
                        case 9:
                            icon = "petsoul_icon";
                            break;
                        case 11:
                            icon = "zihun_icon";
                            break;
                        case 17:
                            icon = CommonTools.GetPackageResIconName((int)ItemInstance.type.resources, int.Parse(itemDetail[1]));
                            break;
                        case 13:
                            var petItemConfig = s_item_info.GetDataById(int.Parse(itemDetail[1]) );
                            icon = petItemConfig.icon;
                            item.objItemID = int.Parse(itemDetail[1]);
                            quality = petItemConfig.quality;
                            if (petItemConfig.bigtype == 3)
                            {
                                isShowIconChip = true;
                            }
                            break;
                        default:
                            break;
                    }
                    item.icon.SetTexture(icon);
                    item.SetQuality(quality);
                    item.iconChip.enabled = isShowIconChip;
                }
            }
            // The activity title, instructions, background and costs are set even when no activity
            // is running.
            PetOpenTreasure.Instance.ActivityTitleLabel.text = summary;
            PetOpenTreasure.Instance.ActivityInstructLabel.text = describe;
            PetOpenTreasure.Instance.activityBgTex.SetTexture(base_pic);
            PetOpenTreasure.Instance.SetActivityCost(one_price.ToString(), ten_price.ToString());
            // Uses the first s_resources_info row whose type equals currency; an empty result
            // throws.
            PetOpenTreasure.Instance.SetActivityTex(s_resources_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { currency.ToString() })[0].icon);
            
            PetOpenTreasure.Instance.PreviewObj.transform.localScale = Vector3.zero;
            // Resource costs are the first comma field of the one and ten cost columns in the type
            // 6 row.
            var TreasureData = s_treasure_huodong_info.GetDataById(treasureIdRes);
            PetOpenTreasure.Instance.OneCostReslabel = TreasureData.one_bluediamond.Split(',')[0];
            PetOpenTreasure.Instance.TenCostReslabel = TreasureData.ten_bluediamond.Split(',')[0];
            // From here TreasureData is the type 5 diamond row. The default cost icon is set first
            // so the ticket branch can override it.
            TreasureData = s_treasure_huodong_info.GetDataById(treasureIdDia);
            PetOpenTreasure.Instance.OneCostDiamondlabel = TreasureData.one_bluediamond.Split(',')[0];
            PetOpenTreasure.Instance.setCostIcon("coin_icon");
            ticketID = TreasureData.itemid;
            // Owning at least one ticket switches the single diamond cost to the ticket icon and
            // item_number. Ten draws keep the diamond cost either way.
            if (BagMgr.Instance.GetItemNumById(ticketID) > 0)
            {
                var itemConfig = s_item_info.GetDataById(ticketID);
                var needNum = TreasureData.item_number;
                var icon = itemConfig.icon;
                PetOpenTreasure.Instance.setTicketIcon(icon);
                PetOpenTreasure.Instance.OneCostDiamondlabel = needNum.ToString();
                PetOpenTreasure.Instance.setCostIcon(icon);
            }
            PetOpenTreasure.Instance.TenCostDiamondlabel = TreasureData.ten_bluediamond.Split(',')[0];
            // Runs after ticketID is assigned, because it reads the ticket count.
            UpdateUseInfo();

            // Uses the s_resources_info row of type 20, the same resource id that Sync watches.
            PetOpenTreasure.Instance.spiritIcon.SetTexture(s_resources_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { "20" })[0].icon);
        }

		/// <summary>
		/// Copies the crystal and blue diamond balances to both the normal and activity labels, and
		/// the bag count of ticketID to the ticket label.
		/// </summary>
		public void UpdateUseInfo()
        {
            PetOpenTreasure.Instance.Coinlabel = CommonTools.NumberFormat(App.game.localUserData.Crystal);
            PetOpenTreasure.Instance.ActCoinlabel = CommonTools.NumberFormat(App.game.localUserData.Crystal);
            PetOpenTreasure.Instance.Diamondlabel = CommonTools.NumberFormat(App.game.localUserData.Diaminds_Blue);
            PetOpenTreasure.Instance.ActDiamondlabel = CommonTools.NumberFormat(App.game.localUserData.Diaminds_Blue);
            PetOpenTreasure.Instance.setTicketNum(CommonTools.NumberFormat(BagMgr.Instance.GetItemNumById(ticketID)));
        }
		
        //刷新资源显示;
        void UpdateResLab(profile.Sync.SyncType type, int item)
        {
            // Only Spar and BlueDiamond syncs redraw the balances; other sync types are ignored.
            if (profile.Sync.SyncType.Spar == type || profile.Sync.SyncType.BlueDiamond == type)
            {
                UpdateUseInfo();
            }
        }
        public void ResponseFindLucky(MsgGift.OpenTreasureTypeE type, bool isFree)
        {
            // Stores the smaller of the two countdowns as the user's pet free time. Then it
            // refreshes the title labels of the answered draw type with its remaining count.
            App.game.localUserData.petFreeTime = remainTimeRes;
            if (remainTimeDia < remainTimeRes)
            {
                App.game.localUserData.petFreeTime = remainTimeDia;
            }
            if (type == MsgGift.OpenTreasureTypeE.PetCostRes)
            {
                PetOpenTreasure.Instance.OneCostResTitlelabel = App.game.multiLangMgr.GetText("7400357", remainLuckTimeRes.ToString());
                PetOpenTreasure.Instance.TenCostResTitlelabel = App.game.multiLangMgr.GetText("petopenTreasure_res_get_pet_total");
            }
            else if (type == MsgGift.OpenTreasureTypeE.PetCostDiamond)
            {
                PetOpenTreasure.Instance.OneCostDiamondTitlelabel = App.game.multiLangMgr.GetText("petopenTreasure_get_pet_remain", remainLuckTimeDia.ToString());
                PetOpenTreasure.Instance.TenCostDiamondTitlelabel = App.game.multiLangMgr.GetText("petopenTreasure_get_pet_total");
            }
        }
        public void ResponseReceiveLucky(MsgGift.OpenTreasureTypeE type, ItemType[] itemTypes, int[] item, int[] itemNum, int id = 5)
        {
            // Same minimum-of-countdowns step as ResponseFindLucky. It then updates counters and
            // labels, opens the effect frame on the first reply, and forwards the results.
            App.game.localUserData.petFreeTime = remainTimeRes;
            if (remainTimeDia < remainTimeRes)
            {
                App.game.localUserData.petFreeTime = remainTimeDia;
            }
            if (type == MsgGift.OpenTreasureTypeE.PetCostRes)
            {
                // If the effect frame is open, the draw came from it, so its own one or ten flag
                // is used. Otherwise the flag set by this frame's button applies.
                bool isTenLuck = false;
                if (PetOpenTreasureEffectFrame.Instance == null)
                {
                    isTenLuck = isTenReceiveLuckRes;
                }
                else
                {
                    isTenLuck = PetOpenTreasureEffectFrame.Instance.IsTenReceiveLuck;
                }
                if (isTenLuck)
                {
                    remainLuckTimeRes -= 10;
                }
                else
                {
                    remainLuckTimeRes -= 1;
                }
                // Keeps the counter in 1..10. From 3, one draw gives 2. From 1, one draw gives 0,
                // then (0+10)%10 = 0, which is shown as 10. From 3, ten draws give -7, then 3, so
                // a ten draw leaves the count unchanged.
                remainLuckTimeRes = (remainLuckTimeRes + 10) % 10;
                if (remainLuckTimeRes == 0)
                {
                    remainLuckTimeRes = 10;
               }
                PetOpenTreasure.Instance.OneCostResTitlelabel = App.game.multiLangMgr.GetText("7400357", remainLuckTimeRes.ToString());
                PetOpenTreasure.Instance.TenCostResTitlelabel = App.game.multiLangMgr.GetText("petopenTreasure_res_get_pet_total");
            }
            else if (type == MsgGift.OpenTreasureTypeE.PetCostDiamond)
            {
                bool isTenLuck = false;
                if (PetOpenTreasureEffectFrame.Instance == null)
                {
                    isTenLuck = isTenReceiveLuckDia;
                }
                else
                {
                    isTenLuck = PetOpenTreasureEffectFrame.Instance.IsTenReceiveLuck;
                }
                if (isTenLuck)
                {
                    remainLuckTimeDia -= 10;
                }
                else
                {
                    remainLuckTimeDia -= 1;
                }
                remainLuckTimeDia = (remainLuckTimeDia + 10) % 10;
                if (remainLuckTimeDia == 0)
                {
                    remainLuckTimeDia = 10;
                }
                // A paid diamond reply clears the free state of the single diamond button.
                PetOpenTreasure.Instance.SetOneCostDiamondFree(false);
                PetOpenTreasure.Instance.OneCostDiamondTitlelabel = App.game.multiLangMgr.GetText("petopenTreasure_get_pet_remain", remainLuckTimeDia.ToString());
                PetOpenTreasure.Instance.TenCostDiamondTitlelabel = App.game.multiLangMgr.GetText("petopenTreasure_get_pet_total");
            }
            // Only a reply with no effect frame open registers one and sets its cost icons. Those
            // costs follow this frame's button flags, while activity draws set both costs from
            // currency and the two prices.
            if (PetOpenTreasureEffectFrame.Instance == null)
            {
                PetOpenTreasureEffectFrame.Register(true);
                if (type == MsgGift.OpenTreasureTypeE.PetCostRes)
                {
                    var TreasureData = s_treasure_huodong_info.GetDataById(treasureIdRes);
                    if (isTenReceiveLuckRes)
                    {
                        PetOpenTreasureEffect.Instance.TenCostIcon = CommonTools.ItemTypeIcon(ItemType.Spar, 0);
                        PetOpenTreasureEffect.Instance.TenCostNum = TreasureData.ten_bluediamond.Split(',')[0];
                    }
                    else
                    {
                        PetOpenTreasureEffect.Instance.OneCostIcon = CommonTools.ItemTypeIcon(ItemType.Spar, 0);
                        PetOpenTreasureEffect.Instance.OneCostNum = TreasureData.one_bluediamond.Split(',')[0];
                    }
                }
                else if (type == MsgGift.OpenTreasureTypeE.PetCostDiamond)
                {
                    var TreasureData = s_treasure_huodong_info.GetDataById(treasureIdDia);
                    if (isTenReceiveLuckDia)
                    {
                        PetOpenTreasureEffect.Instance.TenCostIcon = CommonTools.ItemTypeIcon(ItemType.BlueDiamond, 0);
                        PetOpenTreasureEffect.Instance.TenCostNum = TreasureData.ten_bluediamond.Split(',')[0];
                    }
                    else
                    {
                        PetOpenTreasureEffect.Instance.OneCostIcon = CommonTools.ItemTypeIcon(ItemType.BlueDiamond, 0);
                        PetOpenTreasureEffect.Instance.OneCostNum = TreasureData.one_bluediamond.Split(',')[0];
                    }
                }
                else if (type == MsgGift.OpenTreasureTypeE.PetActivity)
                {
                    var TreasureData = s_treasure_huodong_info.GetDataById(treasurehuodongId);
                    PetOpenTreasureEffect.Instance.TenCostIcon = s_resources_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { currency.ToString() })[0].icon;
                    PetOpenTreasureEffect.Instance.TenCostNum = ten_price.ToString();
                    PetOpenTreasureEffect.Instance.OneCostIcon = s_resources_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { currency.ToString() })[0].icon;
                    PetOpenTreasureEffect.Instance.OneCostNum = one_price.ToString();
                }
            } 
            // These lines need PetOpenTreasureEffectFrame.Instance to be non-null, whether it was
            // open already or was registered just above.
            PetOpenTreasureEffectFrame.Instance.TreasureIdRes = treasureIdRes;
            PetOpenTreasureEffectFrame.Instance.TreasureIdDia = treasureIdDia;
            PetOpenTreasureEffectFrame.Instance.currentId = id;
            PetOpenTreasureEffectFrame.Instance.ResponseReceiveLucky(type, itemTypes, item, itemNum, activityId);
            // Resets the pet menu badge count to 0 after each reply.
            App.game.localUserData.menuMgr.SetMenuInfoNum("pet", 0);
            
        }

        /// <summary>
        /// Subtracts the paused time, in whole seconds, from both countdowns, and the refresh calls
        /// clamp a negative result to 0. The free diamond countdown is not adjusted.
        /// </summary>
        void TimePausedEvent(TimeSpan pausedTime)
        {
            remainTimeRes -= (int)TimeMgr.TransTimeSpanToSeconds(pausedTime);
            RefreshTimeRes();
            remainTimeDia -= (int)TimeMgr.TransTimeSpanToSeconds(pausedTime);
            RefreshTimeDia();
        }

        /// <summary>
        /// Formats remainTimeRes as zero-padded HH:MM:SS, so 3725 gives 01:02:05. Hours are not
        /// capped, so 360000 gives 100:00:00.
        /// </summary>
        void RefreshTimeRes()
        {
            if (remainTimeRes < 0)
            {
                remainTimeRes = 0;
            }
            int hours = 0;
            int minutes = 0;
            int seconds = 0;
            hours = remainTimeRes / 3600;
            serializeStr.Remove(0, serializeStr.Length);
            if (hours < 10)
            {
                serializeStr.Append("0");
            }
            serializeStr.Append(hours.ToString());
            serializeStr.Append(":");
            minutes = remainTimeRes % 3600 / 60;
            if (minutes < 10)
            {
                serializeStr.Append("0");
            }
            serializeStr.Append(minutes.ToString());
            serializeStr.Append(":");
            seconds = remainTimeRes % 60;
            if (seconds < 10)
            {
                serializeStr.Append("0");
            }
            serializeStr.Append(seconds.ToString());
            PetOpenTreasure.Instance.OneResFreelabel = App.game.multiLangMgr.GetText("hint_free_res_time", serializeStr.ToString());
        }
        /// <summary>
        /// Same format for remainTimeDia. It returns early, skipping the clamp too, while a free
        /// diamond time runs, because both write the same free label and Update owns that label
        /// then.
        /// </summary>
        void RefreshTimeDia()
        {
            if (diamondFreeLeftTime > 0)
                return;
            if (remainTimeDia < 0)
            {
                remainTimeDia = 0;
            }
            int hours = 0;
            int minutes = 0;
            int seconds = 0;
            hours = remainTimeDia / 3600;
            serializeStr.Remove(0, serializeStr.Length);
            if (hours < 10)
            {
                serializeStr.Append("0");
            }
            serializeStr.Append(hours.ToString());
            serializeStr.Append(":");
            minutes = remainTimeDia % 3600 / 60;
            if (minutes < 10)
            {
                serializeStr.Append("0");
            }
            serializeStr.Append(minutes.ToString());
            serializeStr.Append(":");
            seconds = remainTimeDia % 60;
            if (seconds < 10)
            {
                serializeStr.Append("0");
            }
            serializeStr.Append(seconds.ToString());

            PetOpenTreasure.Instance.OneDiamondFreelabel = App.game.multiLangMgr.GetText("hint_free_diamond_time", serializeStr.ToString());
        }


        /// <summary>
        /// Stores a new combat value on the pet object returned by PetMgr. An id that yields null
        /// would throw.
        /// </summary>
        public void UpdatePower(int petId, int power)
        {
            var petInfo = PetMgr.Instance.GetPetById(petId);
            petInfo.combat = power;
        }

        void Sync(int resource_id, long resource_value, int resource_change, int resource_from)
        {
            // Only this resource updates the spirit label; other resource syncs are ignored.
            if (resource_id == 20)      // 20 是宠物之魂
            {
                PetOpenTreasure.Instance.lblSpirit.text = resource_value.ToString();
            }
        }

        /// <summary>
        /// Requests pet integral data and flags that the reply should open the scoreboard.
        /// </summary>
        void OnLookupRankDetail(string e)
        {
            MsgGift.SendActivityIntegral(gift.IntegralType.PET);
            openScoreBoard = true;
        }

        void OnExchange(string e)
        {
            // Opens the pet exchange shop by requesting its tab list.
            MsgShop.SendFindShopLab(MsgShop.ShopType.EXCHANGE_PET, MsgShop.ShopTagType.other);
        }

        void OnActivityRankInfoResponse(ActivityIntegralResponse response)
        {
            // The spirit label is always updated. Everything below needs both start_time and
            // end_time to be above 0.
            PetOpenTreasure.Instance.lblSpirit.text = response.fragment.ToString();
            if (response.start_time > 0 && response.end_time > 0)
            {
                DateTime startTime = TimeMgr.FormatStamp(response.start_time);
                DateTime endTime = TimeMgr.FormatStamp(response.end_time);

                // The activity panel shows only while the time is in start..end with end excluded.
                // Year is made a string first so the following '.' chars concatenate as text
                // instead of adding as numbers.
                if ((App.game.timeMgr.DtResult >= startTime) && (App.game.timeMgr.DtResult < endTime))
                {
                    PetOpenTreasure.Instance.transActivity.localScale = Vector3.one;
                    PetOpenTreasure.Instance.lblActivityDeadline.text = (endTime.Year.ToString() + '.' + endTime.Month + '.' + endTime.Day + '-' + endTime.Hour);
                }

                // The board opens only when requested and when the reply carries valid times. The
                // flag is cleared first so later replies do not reopen it.
                if (openScoreBoard)
                {
                    openScoreBoard = false;
                    ExchageFrame.Register();
                    App.game.guiMgr.ShowFrame("Exchange", false);
                    ExchangeView.ExchangeRank info = ExchageFrame.Instance.rankItems;
                    info.rankItems = new List<ExchangeView.ExchangeRankItem>();

                    // 获取该活动期间积分排行
                    var rankItems = response.infos;
                    // The player's entry is found before sorting. A player who is not in the list
                    // shows rank 0.
                    var playerRank = GetPlayerRankInfo(rankItems);

                    info.spirit = response.fragment;
                    info.deadline = endTime.Year.ToString() + '.' + endTime.Month + '.' + endTime.Day + '-' + endTime.Hour;
                    if (playerRank == null)
                    {
                        info.myRank = 0;
                    }
                    else
                    {
                        info.myRank = playerRank.rank;
                    }
                    info.myScore = response.integral;
                    info.resourceIcon = CommonTools.GetPackageResIconName((int)ItemInstance.type.resources, 20);


                    // Sorts the reply's list in place by ascending rank, so rows display from the
                    // top rank down.
                    rankItems.Sort((gift.ActivityIntegralResponse.IntegralInfo lhs, gift.ActivityIntegralResponse.IntegralInfo rhs) =>
                    {
                        if (lhs.rank < rhs.rank) return -1;
                        else if (lhs.rank == rhs.rank) return 0;
                        else return 1;
                    });
                    // 缓存排名奖励数据
                    var bonusCriteria = s_integral_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { "2" });
                    // Each row takes its name, rank and score from the reply and its bonus from
                    // the rank tier table. Every row shares the same resource icon.
                    foreach (var v in rankItems)
                    {
                        ExchangeView.ExchangeRankItem ei = new ExchangeView.ExchangeRankItem();
                        ei.name = v.role_name;
                        ei.rank = v.rank;
                        ei.score = v.integral.ToString();
                        ei.bonus = GetExchangeRankBonus(v.rank, bonusCriteria).ToString();
                        ei.resourceIcon = info.resourceIcon;
                        info.rankItems.Add(ei);

                    }
                    ExchangeView.Instance.UpdateView(info);
                    ExchangeView.Instance.lblBoard.text = App.game.multiLangMgr.GetText(700623);
                }

            }
        }
    }
}
