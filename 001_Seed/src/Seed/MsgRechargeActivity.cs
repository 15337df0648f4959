/*
 * Sends the gift-activity requests (show an activity, click its banner, click a reward's button,
 * fetch a ranking for a ranking activity) and builds the activity UI from the replies. Each send
 * opens the ConnectingFrame overlay and sends a protobuf message under an id combined from the
 * gift command id and a sub-id. ResponseActivityShow reads the type stored in
 * ActivityListFrame.activityType. It then either swaps ActivityFrame for a ranking frame or a
 * new-package frame, or fills ActivityFrame with one gift row per reward plus its items. For
 * ranking types it calls RequestRankingRoleLevel, whose reply fills the ActivityLevelRankFrame
 * registered just before.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ProtoBuf;

namespace Seed
{
	class MsgRechargeActivity
	{
		public MsgRechargeActivity()
		{			
		}

		/// <summary>
		/// 发送请求活动展示协议
		/// </summary>
		public static void SendActivityShow(gift.ActivitySubject data)
		{
            ConnectingFrame.StartConnect(string.Empty);

			gift.ActivityShow msg = new gift.ActivityShow();
		    // A null subject leaves the message field unset, so the request goes out without a
		    // subject.
		    if (data != null)
		    {
				msg.subject = data;
		    }
			byte[] b = SysUtil.GetByteFromProtoBuf(msg);

			NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)gift.MsgId.CmdGiftId, (int)gift.GiftSubId.SubActivityShow), b);
			App.game.netMgr.SendMsg(netMsg);
			Debuger.Log("SendActivityShow");
		}
		/// <summary>
		/// 回复请求活动展示协议
		/// </summary>
		public static void ResponseActivityShow(NetMsg msg)
		{
			// The overlay is closed before anything is parsed, so an exception later in this
			// handler does not leave it open.
			ConnectingFrame.EndConnect();
			gift.ActivityShowResponse res = SysUtil.DeserializeProtobuf<gift.ActivityShowResponse>(msg.Value);

            // The list frame is hidden and ActivityFrame is registered on demand, because
            // initTitle below needs ActivityFrame.Instance even for types that later swap it out.
            if (ActivityListFrame.Instance != null)
            {
                ActivityListFrame.Instance.showFrame(false);
            }
            if (ActivityFrame.Instance == null)
            {
                ActivityFrame.Register();
            }

            DateTime startTime = new DateTime();
            DateTime endTime = new DateTime();
            string timeDescibe = string.Empty;
            // GrowthFundNew and RechargeFrist keep an empty time text. Other types format the
            // start and end stamps into ten parts: year, month, day, hour and minute for each end.
            // The parts come from int.ToString without zero padding, so minute 5 is passed as "5".
            if (ActivityListFrame.activityType != gift.ActivityType.GrowthFundNew
                && ActivityListFrame.activityType != gift.ActivityType.RechargeFrist)
            {
                startTime = TimeMgr.FormatStamp(res.start_time);
                endTime = TimeMgr.FormatStamp(res.end_time);
                timeDescibe = App.game.multiLangMgr.GetText("Activity_Time_Quantum",                    
                    startTime.Year.ToString(),
                    startTime.Month.ToString(),
                    startTime.Day.ToString(),
                    startTime.Hour.ToString(),
                    startTime.Minute.ToString(),
                    endTime.Year.ToString(),
                    endTime.Month.ToString(),
                    endTime.Day.ToString(),
                    endTime.Hour.ToString(),
                    endTime.Minute.ToString());
            }

            string titleDescibe = res.describe;
            // The banner button value picks the header. A recharge button shows the start button;
            // a purchase button shows the pay icon with the cost of s_recharge_info entry 10. Any
            // other value shows neither and leaves the pay text empty.
            bool startBtnBoolean = res.banner_button == gift.ActivityButton.ButtonRecharge ? true : false;
            bool payIconBoolean = res.banner_button == gift.ActivityButton.ButtonPurchase ? true : false;
            string payNum = payIconBoolean ? s_recharge_info.GetDataById(10).cost.ToString() : string.Empty;

            ActivityFrame.Instance.initTitle(timeDescibe, titleDescibe, startBtnBoolean, payIconBoolean, payNum);

            gift.ActivityType nowActivityType = ActivityListFrame.activityType;
            string activityTitle = string.Empty;
            // Ranking and first-recharge types unregister ActivityFrame and return early, so they
            // never reach ShowFrame("Activity") or the reward loop below. The other listed types
            // only choose a localized title, and unlisted types keep an empty title.
            switch (nowActivityType)
            {
                case gift.ActivityType.RankingLevel:
                    ActivityFrame.UnRegister();
                    // The rank frame is registered before RequestRankingRoleLevel so its Instance
                    // exists when the reply arrives; that request starts a new overlay, which
                    // ResponseRankingRoleLevel ends.
                    ActivityLevelRankFrame.Register();
                    RequestRankingRoleLevel(nowActivityType);
                    ActivityLevelRankFrame.Instance.setInfo(titleDescibe, timeDescibe, App.game.multiLangMgr.GetText(21000511), App.game.multiLangMgr.GetText(21000514));
                    ActivityLevelRankFrame.Instance.setRemainTime(res.end_time);
                    return;
                case gift.ActivityType.RechargeFrist:
                    ActivityFrame.UnRegister();
                    NewPackageFrame.Register();
                    NewPackageFrame.Instance.setRewardInfo();
                    NewPackageFrame.Instance.setButtonValue(res.banner_button);
                    return;
                case gift.ActivityType.RankingPet:
                    ActivityFrame.UnRegister();
                    ActivityLevelRankFrame.Register();
                    RequestRankingRoleLevel(nowActivityType);
                    ActivityLevelRankFrame.Instance.setInfo(titleDescibe, timeDescibe, App.game.multiLangMgr.GetText(21000509), App.game.multiLangMgr.GetText(21000513));
                    ActivityLevelRankFrame.Instance.setRemainTime(res.end_time);
                    return;
                case gift.ActivityType.RankingCombat:
                    ActivityFrame.UnRegister();
                    ActivityLevelRankFrame.Register();
                    RequestRankingRoleLevel(nowActivityType);
                    ActivityLevelRankFrame.Instance.setInfo(titleDescibe, timeDescibe, App.game.multiLangMgr.GetText(21000508), App.game.multiLangMgr.GetText(21000512));
                    ActivityLevelRankFrame.Instance.setRemainTime(res.end_time);
                    return;
                case gift.ActivityType.GrowthFundNew:
                    activityTitle = App.game.multiLangMgr.GetText(21000506);
                    break;
                case gift.ActivityType.RechargeTotal:
                    activityTitle = App.game.multiLangMgr.GetText(21000507);
                    break;
                case gift.ActivityType.ActivityDailyFund:
                    activityTitle = App.game.multiLangMgr.GetText(21000502);
                    break;
                case gift.ActivityType.ActivityInviteFriends:
                    activityTitle = App.game.multiLangMgr.GetText(21000501);
                    break;
                case gift.ActivityType.Preferential:
                    activityTitle = App.game.multiLangMgr.GetText(21000504);
                    break;
                case gift.ActivityType.ActivityFundField:
                    activityTitle = App.game.multiLangMgr.GetText(21000505);
                    break;
                case gift.ActivityType.RechargeOneTimeNew:
                    activityTitle = App.game.multiLangMgr.GetText(21000503);
                    break;
                default:
                    break;
            }

            // The frame is shown and old gift rows are removed before rows are added, so each
            // reply fully replaces the list.
            App.game.guiMgr.ShowFrame("Activity", false);
		    RechargeActivity.Instance.setActivityTitle(activityTitle);
		    ActivityFrame.Instance.removeAllGift();
		    ActivityFrame.Instance.setRemainTime(res.end_time);

            // After the next line, list is the same object as res.rewards, so the sort below
            // reorders the reply's own list in place and the new List created here is discarded.
            List<gift.ActivityShowResponse.RewardInfo> list = new List<gift.ActivityShowResponse.RewardInfo>();
            list = res.rewards;
            // GrowthFundNew rows are sorted by ascending id because each row's text and item come
            // from s_fund_info entry i + 1. This pairs the i-th smallest id with fund entry i + 1.
            // For example, ids 12, 10, 11 sort to 10, 11, 12 and use fund entries 1, 2, 3.
            if (nowActivityType == gift.ActivityType.GrowthFundNew)
            {
                list.Sort((gift.ActivityShowResponse.RewardInfo lhs, gift.ActivityShowResponse.RewardInfo rhs) =>
                {
                    if (lhs.id < rhs.id)
                    {
                        return -1;
                    }
                    else if (lhs.id == rhs.id)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                });
            }
            for (int i = 0; i < list.Count; i++)
            {
                gift.ActivityShowResponse.RewardInfo itemInfo = list[i];
                int id = itemInfo.id;
                string describe = itemInfo.describe;
                // At most one of these flags is true, matching the reward's button state; addGift
                // receives all of them.
                bool buttonBoolean2 = itemInfo.button == gift.ActivityButton.ButtonReceive ? true : false;
                bool buttonBoolean3 = itemInfo.button == gift.ActivityButton.ButtonReceiveYet ? true : false;
                bool buttonBoolean4 = itemInfo.button == gift.ActivityButton.ButtonCantReceive ? true : false;
                bool buttonBoolean5 = itemInfo.button == gift.ActivityButton.ButtonPurchase ? true : false;
                bool buttonBoolean6 = itemInfo.button == gift.ActivityButton.ButtonCantPurchase ? true : false;
                int number1 = itemInfo.button_number;
                int number2 = itemInfo.button_number_2;
                int number = itemInfo.number;

                // Invite-friends, daily-fund and recharge-total rows pass the button number and
                // count; the rest pass zeros. Daily-fund and recharge-total add a progress label
                // only when button_number_2 is non-zero. For example, button_number 3 and
                // button_number_2 5 fill text 700386 or 700592 with "3" and "5".
                switch (nowActivityType)
                {
                    case gift.ActivityType.ActivityInviteFriends:
                        ActivityFrame.Instance.addGift(buttonBoolean2, buttonBoolean3, buttonBoolean4, buttonBoolean5, buttonBoolean6, describe, number1, number, id.ToString(), string.Empty, App.game.multiLangMgr.GetText(21000527));
                        break;
                    case gift.ActivityType.ActivityDailyFund:
                        string tmpNumberLabel = string.Empty;
                        if (itemInfo.button_number_2 != 0)
                        {
                            tmpNumberLabel = App.game.multiLangMgr.GetText(700386, itemInfo.button_number.ToString(), itemInfo.button_number_2.ToString());
                        }
                        ActivityFrame.Instance.addGift(buttonBoolean2, buttonBoolean3, buttonBoolean4, buttonBoolean5, buttonBoolean6, describe, number1, number, id.ToString(), tmpNumberLabel, string.Empty);
                        break;
                    case gift.ActivityType.GrowthFundNew:
                        // The server text is replaced by the fund entry's localized text, which
                        // relies on s_fund_info having an entry for every index in the list.
                        describe = App.game.multiLangMgr.GetText(s_fund_info.GetDataById(i + 1).text);
                        ActivityFrame.Instance.addGift(buttonBoolean2, buttonBoolean3, buttonBoolean4, buttonBoolean5, buttonBoolean6, describe, 0, 0, id.ToString(), string.Empty, string.Empty);
                        break;
                    case gift.ActivityType.Preferential:
                        // For this type, describe holds a numeric text id; int.Parse throws if it
                        // is not a number.
                        describe = App.game.multiLangMgr.GetText(int.Parse(itemInfo.describe));
                        ActivityFrame.Instance.addGift(buttonBoolean2, buttonBoolean3, buttonBoolean4, buttonBoolean5, buttonBoolean6, describe, 0, 0, id.ToString(), string.Empty, string.Empty);
                        break;
                    case gift.ActivityType.RechargeTotal:
                        string tmpNumber1Label = string.Empty;
                        if (itemInfo.button_number_2 != 0)
                        {
                            tmpNumber1Label = App.game.multiLangMgr.GetText(700592, itemInfo.button_number.ToString(), itemInfo.button_number_2.ToString());
                        }
                        ActivityFrame.Instance.addGift(buttonBoolean2, buttonBoolean3, buttonBoolean4, buttonBoolean5, buttonBoolean6, describe, number1, number, id.ToString(), tmpNumber1Label, string.Empty);
                        break;
                    default:
                        ActivityFrame.Instance.addGift(buttonBoolean2, buttonBoolean3, buttonBoolean4, buttonBoolean5, buttonBoolean6, describe, 0, 0, id.ToString(), string.Empty, string.Empty);
                        break;
                }
                // Items come from one of three sources: the fund entry's single drop packet, each
                // drop packet id listed in reward_packet, or reward_packet read as flat triples.
                if (nowActivityType == gift.ActivityType.GrowthFundNew)
                {
                    s_fund_info.s_fund_info_data nowData = s_fund_info.GetDataById(i + 1);
                    // GetDropPacketData returns comma-separated text, read here as type id, item
                    // id and count; fewer than three fields would throw on the index.
                    string[] dropPacketString = CommonTools.GetDropPacketData(int.Parse(nowData.drop_packet)).Split(','); ;
                    int itemTypeId = int.Parse(dropPacketString[0]);
                    int itemId = int.Parse(dropPacketString[1]);
                    int itemNumber = int.Parse(dropPacketString[2]);
                    string qualityIcon = CommonTools.GetPackageQualityBg(itemId, itemTypeId);
                    string resIcon = CommonTools.GetPackageResIconName(itemTypeId, itemId);
                    string resName = CommonTools.GetPackageResName(itemTypeId, itemId);
                    // The parameter string is item id, type id, reward index and 0. For example,
                    // item 501 of type 2 in the first reward gives "501,2,0,0".
                    string strpara = itemId.ToString() + "," + itemTypeId.ToString() + "," + i.ToString() + ",0";
                    ActivityFrame.Instance.addItemOfGift(qualityIcon, resIcon, resName, itemNumber, strpara);
                }
                else if (nowActivityType == gift.ActivityType.Preferential)
                {
                    for (int j = 0; j < itemInfo.reward_packet.Count; ++j)
                    {
                        string[] dropPacketString = CommonTools.GetDropPacketData(itemInfo.reward_packet[j]).Split(','); ;
                        int itemTypeId = int.Parse(dropPacketString[0]);
                        int itemId = int.Parse(dropPacketString[1]);
                        int itemNumber = int.Parse(dropPacketString[2]);
                        string qualityIcon = CommonTools.GetPackageQualityBg(itemId, itemTypeId);
                        string resIcon = CommonTools.GetPackageResIconName(itemTypeId, itemId);
                        string resName = CommonTools.GetPackageResName(itemTypeId, itemId);
                        string strpara = itemId.ToString() + "," + itemTypeId.ToString() + "," + i.ToString() + ",0";
                        ActivityFrame.Instance.addItemOfGift(qualityIcon, resIcon, resName, itemNumber, strpara);
                    }
                }
                else
                {
                    // reward_packet is read in groups of three, and integer division drops a
                    // trailing partial group: 7 values give 2 items and the seventh is ignored.
                    // Within a group, the first value goes to itemId, the second to itemTypeId and
                    // the third to the count. The parameter string puts itemTypeId first and the
                    // group index last.
                    for (int j = 0; j < Mathf.FloorToInt(itemInfo.reward_packet.Count / 3); ++j)
                    {
                        int itemId = itemInfo.reward_packet[j * 3];
                        int itemTypeId = itemInfo.reward_packet[j * 3 + 1];
                        int itemNumber = itemInfo.reward_packet[j * 3 + 2];
                        string qualityIcon = CommonTools.GetPackageQualityBg(itemTypeId, itemId);
                        string resIcon = CommonTools.GetPackageResIconName(itemId, itemTypeId);
                        string resName = CommonTools.GetPackageResName(itemId, itemTypeId);
                        string strpara = itemTypeId.ToString() + "," + itemId.ToString() + "," + i.ToString() + "," + j.ToString();
                        ActivityFrame.Instance.addItemOfGift(qualityIcon, resIcon, resName, itemNumber, strpara);
                    }
                }
            }

            Debuger.Log("ResponseActivityShow");
		}

		/// <summary>
		/// 发送请求点击了右侧标题上某个位置的顶部Banner图片和文字协议
		/// </summary>
		public static void SendActivityBannerClick(gift.ActivitySubject data)
		{
            ConnectingFrame.StartConnect(string.Empty);

			gift.ActivityBannerClick msg = new gift.ActivityBannerClick();
		    msg.subject = data; 
			byte[] b = SysUtil.GetByteFromProtoBuf(msg);
		    
			NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)gift.MsgId.CmdGiftId, (int)gift.GiftSubId.SubActivityBannerClick), b);
			App.game.netMgr.SendMsg(netMsg);
			Debuger.Log("SendActivityBannerClick");
		}
		/// <summary>
		/// 回复请求点击了右侧标题上某个位置的顶部Banner图片和文字协议
		/// </summary>
		public static void ResponseActivityBannerClick(NetMsg msg)
		{
			gift.ActivityBannerClickResponse res = SysUtil.DeserializeProtobuf<gift.ActivityBannerClickResponse>(msg.Value);
            // The reply content is not read. The UI is refreshed first; then activityInfo, looked
            // up by ActivityFrame.activityID, gives the type that decides whether the tip is
            // shown.
            ActivityFrame.Instance.UpdateUI();

            //基金领取成功飘字
            if (ActivityListFrame.activityInfo[ActivityFrame.activityID] == (int)gift.ActivityType.GrowthFundNew)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(12037));
            }
			
			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseActivityBannerClick");
		}

		/// <summary>
		/// 发送请求点击了每日奖励列表上某个项的标题上指定按钮协议
		/// </summary>
		public static void SendActivityButtonClick(gift.ActivitySubject data, int rewardId)
		{
            ConnectingFrame.StartConnect(string.Empty);

			gift.ActivityButtonClick msg = new gift.ActivityButtonClick();
		    msg.subject = data; 
            msg.reward_id = rewardId;
			byte[] b = SysUtil.GetByteFromProtoBuf(msg);
		    
			NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)gift.MsgId.CmdGiftId, (int)gift.GiftSubId.SubActivityButtonClick), b);
			App.game.netMgr.SendMsg(netMsg);
			Debuger.Log("SendActivityButtonClick");
		}
		/// <summary>
		/// 回复请求点击了每日奖励列表上某个项的标题上指定按钮协议
		/// </summary>
		public static void ResponseActivityButtonClick(NetMsg msg)
		{
			gift.ActivityButtonClickResponse res = SysUtil.DeserializeProtobuf<gift.ActivityButtonClickResponse>(msg.Value);
			
            // As with the banner reply, the reply content is not used; the handler only refreshes
            // ActivityFrame through UpdateUI.
            ActivityFrame.Instance.UpdateUI();

			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseActivityButtonClick");
		}
	   
		/// <summary>
		/// 发送请求等级排行协议
		/// </summary>
		public static void RequestRankingRoleLevel(gift.ActivityType curType)
		{
			ConnectingFrame.StartConnect(string.Empty);

			gift.FindRankingRoleLevel msg = new gift.FindRankingRoleLevel();
		    msg.type = curType;
			byte[] b = SysUtil.GetByteFromProtoBuf(msg);

			NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)gift.MsgId.CmdGiftId, (int)gift.GiftSubId.SubFindRankingRoleLevel), b);
			App.game.netMgr.SendMsg(netMsg);
			Debuger.Log("RequestRankingRoleLevel");
		}
		/// <summary>
		/// 回复请求等级排行协议
		/// </summary>
		public static void ResponseRankingRoleLevel(NetMsg msg)
		{
			gift.FindRankingRoleLevelResponse res = SysUtil.DeserializeProtobuf<gift.FindRankingRoleLevelResponse>(msg.Value);
		    bool isHaveInfo = false;
            // Every entry is added in reply order. The entry whose id equals the local user id
            // also becomes the self row, with no description.
            foreach (ranking.RankingInfo item in res.infos)
            {
                int rank = item.rank;
                string shortTitleName = item.name;
                int value1 = item.value1;
                ActivityLevelRankFrame.Instance.addRankItem(rank, shortTitleName, value1);
                if (item.id == App.game.localUserData.UserID)
                {
                    isHaveInfo = true;
                    ActivityLevelRankFrame.Instance.setSelfRankItem(rank, shortTitleName, value1, string.Empty);
                }
            }
            // When the local user is not in the list, the self row uses rank 1000, the local
            // nickname, res.self.value1 and text 5389, so res.self must be present.
            if (!isHaveInfo)
            {
                int rank = 1000;
                string shortTitleName = App.game.localUserData.Nickname;
                int value1 = res.self.value1;
                string description =App.game.multiLangMgr.GetText(5389);
                ActivityLevelRankFrame.Instance.setSelfRankItem(rank, shortTitleName, value1, description);
            }

            Debuger.Log("ResponseRankingRoleLevel");
			ConnectingFrame.EndConnect();
		}

	}
}
