/*
 * Turns the server's target list into display data for the target-reward UI and sets the
 * targetReward menu badge. UpdateInfo rebuilds the list from the message, taking text and up to
 * four reward slots per target from s_gift_target_reward_info and drop packet data. It then moves
 * reached targets ahead of unreached ones and hands the result to TargetGift, calling Init or
 * UpdateUIList depending on state. TargetCollect switches state to update and requests a new list,
 * so the reply refreshes the existing UI instead of building it again.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Seed
{
    /// <summary>
    /// 目标奖励
    /// </summary>
    public class TargetGiftMgr
    {

        /// <summary>
        /// Starts as init, the enum's first value, so the first UpdateInfo call builds the UI. A
        /// new instance made after DestoryTargetGiftMgr starts as init again.
        /// </summary>
        public State state;
        /// <summary>
        /// Keys run 0..Count-1 and act as list positions. ArrangeList and GetTgUIInfoList index by
        /// i, so the keys must stay contiguous.
        /// </summary>
        public Dictionary<int, TargetGiftInfo> targetInfoList = new Dictionary<int, TargetGiftInfo>();

        /// <summary>
        /// 单例
        /// </summary>
        private static TargetGiftMgr instance = null;
        public static TargetGiftMgr Instance
        {
            get
            {
                if (instance == null) instance = new TargetGiftMgr();
                return instance;
            }
        }

        /// <summary>
        /// 销毁自己
        /// </summary>
        public static void DestoryTargetGiftMgr()
        {
            instance = null;
        }

        /// <summary>
        /// 更新目标信息
        /// </summary>
        /// <param name="msgList"></param>
        public void UpdateInfo(List<gift.TargetListResponse.TargetInfo> msgList)
        {
            // Each message replaces the whole list.
            targetInfoList.Clear();
            for (int i = 0; i < msgList.Count; i++)
            {
                s_gift_target_reward_info.s_gift_target_reward_info_data tempdbData =
                    s_gift_target_reward_info.GetDataById(msgList[i].id);
                var tempInfo = new TargetGiftInfo();
                tempInfo = GetTgBaseInfo(tempdbData , msgList[i]);
                // Using the current count as the key gives keys 0, 1, 2 and so on in message
                // order.
                targetInfoList.Add(targetInfoList.Count, tempInfo);
            }

            // Must run before the UI list is built, so that uiId matches the sorted positions.
            ArrangeList();

            if (state == State.init)
            {
                TargetGift.Instance.Init(GetTgUIInfoList());
            }
            else
            {
                TargetGift.Instance.UpdateUIList(GetTgUIInfoList());
            }

            // The badge is 1 if any target in the message is reached, otherwise 0.
            bool haveCanReceived = false;
            for (int i = 0; i < msgList.Count; i++)
            {
                if (msgList[i].reached)
                {
                    App.game.localUserData.menuMgr.SetMenuInfoNum("targetReward", 1);
                    haveCanReceived = true;
                    break;
                }
            }
            if (!haveCanReceived)
            {
                App.game.localUserData.menuMgr.SetMenuInfoNum("targetReward", 0);
            }

        }

        private TargetGiftInfo GetTgBaseInfo(
            s_gift_target_reward_info.s_gift_target_reward_info_data dbData, gift.TargetListResponse.TargetInfo msgInfo)
        {
            var info = new TargetGiftInfo();
            // Init allocates the four reward slots. It must run before the loop below writes into
            // them.
            info.Init();
            info.id = (int)dbData.id;
            info.type = dbData.type;
            info.reached = msgInfo.reached;
            info.txt1 = App.game.multiLangMgr.GetText(dbData.txt1);
            // txt2 is formatted with the progress value from the server.
            info.txt2 = App.game.multiLangMgr.GetText(dbData.txt2, msgInfo.value.ToString());

            string[] giftIDArr = dbData.DropPacket.Split(',');
            // Qualities line up with drop ids by position. For example, "101,102" with "3,4" gives
            // qualities 3 and 4.
            string[] giftQuality = dbData.quality.Split(',');
            // At most four ids fit. Slots that are not listed stay inactive from Init.
            for (int i = 0; i < giftIDArr.Length; i++)
            {
                GiftInfo tempGi = info.giftInfo[i];
                int itemId = int.Parse(giftIDArr[i]);
                tempGi.active = true;
                tempGi.quality = int.Parse(giftQuality[i]);
                string tempItemData = CommonTools.GetDropPacketData(itemId);
                // Drop packet data is comma-separated: field 0 is the type, field 1 is the id,
                // field 3 is the count.
                int giftType = int.Parse(tempItemData.Split(',')[0]);
                int giftID = int.Parse(tempItemData.Split(',')[1]);
                tempGi.itemID = giftID;
                tempGi.itemType = giftType;
                tempGi.iconName = CommonTools.GetPackageResIconName(giftType, giftID);
                tempGi.textName = CommonTools.GetPackageResName(giftType, giftID);
                tempGi.bgName = CommonTools.GetPackageQualityBg(tempGi.itemID, 5);
                tempGi.num = int.Parse(tempItemData.Split(',')[3]);
            }
            info.changeFlag = true;
            return info;
        }

        private void ArrangeList()
        {
            // Stable split: reached targets keep their relative order, then unreached ones follow.
            // For example, [A unreached, B reached, C unreached] becomes [B, A, C].
            var notReceiveList = new List<TargetGiftInfo>();
            var receiveList = new List<TargetGiftInfo>();
            for (int i = 0; i < targetInfoList.Count; i++)
            {
                if (targetInfoList[i].reached) receiveList.Add(targetInfoList[i]);
                else notReceiveList.Add(targetInfoList[i]);
            }
            // Re-adds the targets in the new order with fresh keys from 0, which keeps the keys
            // contiguous.
            targetInfoList.Clear();
            for (int i = 0; i < receiveList.Count; i++)
            {
                targetInfoList.Add(targetInfoList.Count, receiveList[i]);
            }
            receiveList.Clear();
            for (int i = 0; i < notReceiveList.Count; i++)
            {
                targetInfoList.Add(targetInfoList.Count, notReceiveList[i]);
            }
            notReceiveList.Clear();
        }

        private Dictionary<int, GiftsUIInfo.TargetGiftInfo> GetTgUIInfoList()
        {
            var infoList = new Dictionary<int, GiftsUIInfo.TargetGiftInfo>();
            for (int i = 0; i < targetInfoList.Count; i++)
            {
                GiftsUIInfo.TargetGiftInfo info = new GiftsUIInfo.TargetGiftInfo();
                TargetGiftInfo tempInfo = targetInfoList[i];
                // uiId is the sorted position, and targetId is the config id.
                info.uiId = i;
                info.targetId = tempInfo.id;
                info.reached = tempInfo.reached;
                info.txt1 = tempInfo.txt1;
                info.txt2 = tempInfo.txt2;
                // Slot count comes from the UI type's array. Slot j is copied from the same index
                // in the info.
                for (int j = 0; j < info.giftInfo.Length; j++)
                {
                    info.giftInfo[j] = new GiftsUIInfo.GiftInfo();
                    info.giftInfo[j].itemID = tempInfo.giftInfo[j].itemID;
                    info.giftInfo[j].itemType = tempInfo.giftInfo[j].itemType;
                    info.giftInfo[j].active = tempInfo.giftInfo[j].active;
                    info.giftInfo[j].iconName = tempInfo.giftInfo[j].iconName;
                    info.giftInfo[j].giftname = tempInfo.giftInfo[j].textName;
                    info.giftInfo[j].bgName = tempInfo.giftInfo[j].bgName;
                    info.giftInfo[j].num = tempInfo.giftInfo[j].num;
                    info.giftInfo[j].quality = tempInfo.giftInfo[j].quality;
                }
                infoList.Add(i, info);
            }
            return infoList;
        }

        /// <summary>
        /// 目标领取时 发送获取列表消息
        /// </summary>
        public void TargetCollect()
        {
            // Set before sending, so the reply's UpdateInfo call takes the UpdateUIList branch.
            state = State.update;
            MsgGift.SendTargetList();
        }

        public enum State
        {
            init,
            update
        }

        /// <summary>
        /// 目标礼包信息
        /// </summary>
        public class TargetGiftInfo
        {
            public int id;              //礼包ID
            public int type;            //礼包类型
            public bool reached;         //是否可领取
            public bool changeFlag;      //刷新标志位

            public string txt1 = string.Empty;
            public string txt2 = string.Empty;

            /// <summary>
            /// Four slots. They stay null until Init runs.
            /// </summary>
            public GiftInfo[] giftInfo = new GiftInfo[4];

            /// <summary>
            /// After the first Init call, later calls reset the existing slots instead of
            /// allocating new ones.
            /// </summary>
            private bool initFlag;
            public void Init()
            {
                this.id = 0;
                this.type = 0;
                this.reached = false;
                this.txt1 = string.Empty;
                this.txt2 = string.Empty;
                this.changeFlag = false;
                for (int i = 0; i < this.giftInfo.Length; i++)
                {
                    if (!initFlag) giftInfo[i] = new GiftInfo();
                    this.giftInfo[i].Init();
                }
                initFlag = true;
            }
        }

        /// <summary>
        /// 礼包信息
        /// </summary>
        public class GiftInfo
        {
            public int itemID;
            public int itemType;
            public bool active;
            public string iconName = string.Empty;
            public string textName = string.Empty;
            public string bgName = string.Empty;
            public int num;
            public int quality;

            /// <summary>
            /// Clears the display fields. itemID and itemType are left as they were.
            /// </summary>
            public void Init()
            {
                this.active = false;
                this.iconName = string.Empty;
                this.textName = string.Empty;
                this.bgName = string.Empty;
                this.num = 0;
                this.quality = 0;
            }
        }
    }

}
