/*
 * Runs the seven-day target panel. A tab change requests that day's targets and records
 * currentDay. The server's reply reaches CreateTargetRewardByDay, which merges each record with
 * its s_serven_day_info config into display entries for SevenTarget. A reward claim sends
 * currentDay with the target id, and SetTargetRewardGet marks claimed entries.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Seed
{
    class SevenTargetFrame : GUIFrame
    {
        public static SevenTargetFrame Instance = null; //单例
        /// <summary>
        /// Day number starting at 1, while tab indexes start at 0.
        /// </summary>
        public int currentDay;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<SevenTargetFrame>("SevenTarget");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("SevenTarget");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("SevenTarget_ChangeTap", SevenTarget_ChangeTap);
            App.game.guiMgr.RegisterEvent("SeventTarget_GetReward", SeventTarget_GetReward);
            App.game.guiMgr.RegisterEvent("SevenTarget_ToolTips", SeventTarget_ToolTips);
        }


        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("SeventTarget_GetReward");
            App.game.guiMgr.UnRegisterEvent("SevenTarget_ChangeTap");
            App.game.guiMgr.UnRegisterEvent("SevenTarget_ToolTips");
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }
        private void SevenTarget_ChangeTap(string msg)
        {
            // Tab index 0 requests day 1. currentDay is set right after the request and set again
            // from the server's reply.
            int index = int.Parse(msg);
            MsgGift.SendSevenTargetDay(index + 1);
            Instance.currentDay = index + 1;
        }

        private void SeventTarget_GetReward(string msg)
        {
            // msg is the target id, and the claim uses whichever day was last recorded.
            int targetID = int.Parse(msg);
            MsgGift.SendSevenTargetReward(Instance.currentDay, targetID);
        }

        private void SeventTarget_ToolTips(string msg)
        {
            int id = int.Parse(msg);
            // The position stays at zero if no entry has the id. When several match, the last one
            // wins.
            Vector3 pos = Vector3.zero;
            for (int i = 0; i < SevenTarget.Instance.targetItemList.Count; i++)
            {
                if (SevenTarget.Instance.targetItemList[i].id == id)
                {
                    pos = SevenTarget.Instance.targetItemList[i].transform.position;
                }
            }
            ToolTipsMgr.Instance.CreateItemTips(id, pos, 5);
        }
        #region 7天目标奖励
        public void CreateTargetRewardByDay(gift.ServenDayShowResponse dataMsg)
        {
            // The server's day overrides the tab choice, and the tab highlight moves to index
            // day-1.
            Instance.currentDay = dataMsg.day;
            SevenTarget.Instance.SetDayTapByIndex(Instance.currentDay - 1);
            List<GiftsUIInfo.SevenTargetInfo> itemList = new List<GiftsUIInfo.SevenTargetInfo>();
            for (int i = 0; i < dataMsg.records.Count; i++)
            {
                GiftsUIInfo.SevenTargetInfo item = new GiftsUIInfo.SevenTargetInfo();
                item.id = dataMsg.records[i].id;
                // hasGet is true only when the record's button state is RECEIVEYET.
                item.hasGet = dataMsg.records[i].button == gift.ServenDayButton.RECEIVEYET;
                s_serven_day_info.s_serven_day_info_data info = s_serven_day_info.GetDataById(dataMsg.records[i].id);
                // info.show lists rewards as "itemId,count" pairs joined by ';'. "1001,5;1002,2"
                // yields two rewards, each treated as item type.
                string[] rewardStrs = info.show.Split(';');
                for (int j = 0; j < rewardStrs.Length; j++)
                {
                    GiftsUIInfo.SevenTargetRewardInfo reward = new GiftsUIInfo.SevenTargetRewardInfo();
                    string[] rewardInfoStrArr = rewardStrs[j].Split(',');
                    int itemID = int.Parse(rewardInfoStrArr[0]);
                    reward.bg = CommonTools.GetPackageQualityBg(itemID, (int)ItemInstance.type.item);
                    reward.icon = CommonTools.GetPackageResIconName((int)ItemInstance.type.item, itemID);
                    reward.id = itemID;
                    reward.name = CommonTools.GetPackageResName((int)ItemInstance.type.item, itemID);
                    reward.num = int.Parse(rewardInfoStrArr[1]);
                    // Rewards are written by index, so rewardInfo must be large enough for every
                    // pair in info.show.
                    item.rewardInfo[j] = reward;              
                }
                // Default progress text: value 3 against target 5 shows "3/5" in red, and 5 or
                // more shows in green.
                if (dataMsg.records[i].value < info.targetX)
                {
                    item.targetValue = CommonTools.multiLanguageColor_red + dataMsg.records[i].value + "[-]/" + info.targetX;
                }
                else
                {
                    item.targetValue = CommonTools.multiLanguageColor_bagGreen + dataMsg.records[i].value + "[-]/" + info.targetX;
                }
                // For type 3, targetX is a PvE map id whose name fills the target text, and the
                // progress text is cleared.
                if (info.type == 3)
                {
                    item.targetStr = App.game.multiLangMgr.GetText(info.txt, App.game.multiLangMgr.GetText(s_pve_info.GetDataById(info.targetX).mapName));
                    item.targetValue = string.Empty;
                }
                else if (info.type == 5)
                {
                    // For type 5, values are stored in hundredths: targetX 250 shows 2.5, and
                    // value 120 shows "1.2/2.5".
                    item.targetStr = App.game.multiLangMgr.GetText(info.txt, (info.targetX / 100F).ToString());
                    if (dataMsg.records[i].value < info.targetX)
                    {
                        item.targetValue = CommonTools.multiLanguageColor_red + dataMsg.records[i].value / 100F + "[-]/" + info.targetX / 100F;
                    }
                    else
                    {
                        item.targetValue = CommonTools.multiLanguageColor_bagGreen + dataMsg.records[i].value / 100F + "[-]/" + info.targetX / 100F;
                    }
                }
                else if (info.type == 10 || info.type == 13)
                {
                    // Types 10 and 13 also pass the quality name for targetY, which must parse as
                    // an int.
                    item.targetStr = App.game.multiLangMgr.GetText(info.txt, info.targetX.ToString(), CommonTools.GetQualityStrById(int.Parse(info.targetY)));
                }
                else if (info.type == 12)
                {
                    item.targetStr = App.game.multiLangMgr.GetText(info.txt, info.targetX.ToString());
                    // Type 12 colours the other way round. With target 10, value 15 is red, value
                    // 0 shows "-" in red and value 7 is green.
                    if (dataMsg.records[i].value > info.targetX)
                    {
                        item.targetValue = CommonTools.multiLanguageColor_red + dataMsg.records[i].value + "[-]/" + info.targetX;
                    }
                    else if(dataMsg.records[i].value == 0)
                    {
                        item.targetValue = CommonTools.multiLanguageColor_red + "-[-]/" + info.targetX;
                    }
                    else
                    {
                        item.targetValue = CommonTools.multiLanguageColor_bagGreen + dataMsg.records[i].value + "[-]/" + info.targetX;
                    }
                    
                }
                else
                {
                    item.targetStr = App.game.multiLangMgr.GetText(info.txt, info.targetX.ToString());
                }

                // The server's button enum is passed to the UI as its int value.
                item.btnStatus = (int)dataMsg.records[i].button;
                itemList.Add(item);
            }
            SevenTarget.Instance.CreateTargetItems(itemList);
        }

        public void SetTargetRewardGet(int id)
        {
            // Marks every entry with a matching id, not just the first.
            for (int i = 0; i < SevenTarget.Instance.targetItemList.Count; i++)
            {
                if (SevenTarget.Instance.targetItemList[i].id == id)
                {
                    SevenTarget.Instance.targetItemList[i].SetTargetGetBtn();
                }
            }
        }

        #endregion
    }
}
