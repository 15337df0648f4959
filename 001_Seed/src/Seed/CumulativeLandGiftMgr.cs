/*
 * Builds and tracks a seven-day cumulative login gift board. On the first Init call it fills each
 * day's free and VIP reward slots from the s_gift_info table (type 1, level equal to the day) and
 * from drop packet data. Every Init call then applies the server's per-day receive list, pushes
 * each day's UI info to CumulativeLandGift, and selects a day tab. Receive clears a day's
 * claimable flag and refreshes that tab, while AllReceived and HaveCanReceived read the same flags
 * for the red-dot hint. All state lives in a lazily created singleton;
 * DestoryCumulativeLandGiftMgr drops it, so the next access rebuilds everything from scratch.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Seed
{
    /// <summary>
    /// 累计登陆礼包
    /// </summary>
    public class CumulativeLandGiftMgr
    {
        /// <summary>
        /// Index (0 to 6) of the selected day tab. Receive acts on this day, so SelectTag must have
        /// set it first.
        /// </summary>
        public int curClgID = 0;
        /// <summary>
        /// Index i holds day i + 1. Entries stay null until the first Init call creates them.
        /// </summary>
        public CumulativeLandGiftInfo[] clgInfo = new CumulativeLandGiftInfo[7];

        /// <summary>
        /// True until the first Init call finishes. It gates the one-time table build and the
        /// choice of the initial tab.
        /// </summary>
        private bool initFlag = true;

        /// <summary>
        /// 单例
        /// </summary>
        private static CumulativeLandGiftMgr instance = null;
        /// <summary>
        /// Created on first access. After DestoryCumulativeLandGiftMgr the next access makes a new
        /// manager, which has initFlag set to true again.
        /// </summary>
        public static CumulativeLandGiftMgr Instance
        {
            get
            {
                if (instance == null) instance = new CumulativeLandGiftMgr();
                return instance;
            }
        }

        /// <summary>
        /// 销毁自己
        /// </summary>
        public static void DestoryCumulativeLandGiftMgr()
        {
            // Clearing the reference makes the next Init run the full rebuild, because the new
            // instance starts with initFlag true.
            instance = null;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="dayGiftList"></param>
        public void Init(List<gift.ReceiveInfo> dayGiftList)
        {
            // The one-time build runs only on the first call. Later calls reuse the day objects
            // and only apply the flags.
            if (initFlag)
            {
                for (int i = 0; i < clgInfo.Length; i++)
                {
                    clgInfo[i] = new CumulativeLandGiftInfo();
                    // Each day has three free slots and three VIP slots. They are created empty
                    // here so that SetBaseClgInfo can fill as many as the config lists.
                    for (int j = 0; j < clgInfo[i].freeGift.Length; j++)
                    {
                        clgInfo[i].freeGift[j] = new GiftInfo();
                    }
                    for (int t = 0; t < clgInfo[i].vipGift.Length; t++)
                    {
                        clgInfo[i].vipGift[t] = new GiftInfo();
                    }
                    // Slots that the config does not list keep active = false.
                    SetBaseClgInfo(i);
                }
            }
            // Flags here are only ever set to true, so values from earlier calls persist. Days
            // that are missing from the list keep whatever they had before.
            foreach(var item in dayGiftList)
            {
                // days is 1-based, so day 3 maps to index 2. It must fall within 1..7 to index
                // clgInfo.
                int id = item.days - 1;
                // A listed day marks both its free and VIP sides active. A side becomes claimable
                // only when its state is OPEN.
                clgInfo[id].freeActive = true;
                if(item.state == gift.ReceiveState.OPEN) clgInfo[id].freeUnlock = true;
                clgInfo[id].vipActive = true;
                if (item.vip_state == gift.ReceiveState.OPEN) clgInfo[id].vipUnlock = true;
                // Compares the local VIP level with the day's requirement. For example, needVip 3
                // with Vip 4 sets vipRecharge.
                if (App.game.localUserData.Vip >= clgInfo[id].needVip) clgInfo[id].vipRecharge = true;
            }
            // Every day tab is refreshed, not only the days in the list.
            for (int i = 0; i < clgInfo.Length; i++) CumulativeLandGift.Instance.UpdateTag(GetclgUiInfo(i), i);
            if (initFlag)
            {
                // The first build picks the starting tab with GetInitShowclgID. Later calls keep
                // the tab the player was on.
                int showclgID = GetInitShowclgID();
                SelectTag(showclgID);
            }
            else SelectTag(curClgID);

            // Cleared only after the tab is selected, so the first call takes the initial-choice
            // branch above.
            if (initFlag) initFlag = false;
        }

        /// <summary>
        /// 设置基本的Clg信息
        /// </summary>
        /// <param name="index"></param>
        private void SetBaseClgInfo(int index)
        {
            clgInfo[index].day = index + 1;
            // Row of type 1 whose level equals this day.
            s_gift_info.s_gift_info_data clgData = GetGiftData(1, clgInfo[index].day);
            clgInfo[index].tagIcon = clgData.tagIcon;
            clgInfo[index].txt = App.game.multiLangMgr.GetText(clgData.txt);
            // Text 700454 is formatted with the day number. Text 700455 below is formatted with
            // the required VIP level.
            clgInfo[index].freeTitle = App.game.multiLangMgr.GetText(700454, (clgInfo[index].day).ToString());
            clgInfo[index].needVip = clgData.vip_level;
            clgInfo[index].vipTitle = "VIP" + clgData.vip_level;
            clgInfo[index].vipWarning = App.game.multiLangMgr.GetText(700455, (clgData.vip_level).ToString());
            string[] giftIDArr = clgData.dropPacket.Split(',');
            // The free and VIP sides share one quality list: the free qualities come first, then
            // the VIP ones.
            string[] giftQuality = clgData.quality.Split(',');
            string[] vipGiftIDArr = clgData.dropPacket_vip.Split(',');
            // At most three ids fit, since freeGift has three slots.
            for (int i = 0; i < giftIDArr.Length; i++)
            {
                CumulativeLandGiftInfo tempClg = clgInfo[index];
                tempClg.freeGift[i].active = true;
                tempClg.freeGift[i].quality = int.Parse(giftQuality[i]);
                int itemId = int.Parse(giftIDArr[i]);
                string itemData = CommonTools.GetDropPacketData(itemId);
                // Drop packet data is comma-separated: field 0 is the item type, field 1 is the
                // item id, field 3 is the count. Field 2 is not read.
                int giftType = int.Parse(itemData.Split(',')[0]);
                int giftID = int.Parse(itemData.Split(',')[1]);
                tempClg.freeGift[i].itemID = giftID;
                tempClg.freeGift[i].itemType = giftType;
                tempClg.freeGift[i].iconName = CommonTools.GetPackageResIconName(giftType, giftID);
                tempClg.freeGift[i].textName = CommonTools.GetPackageResName(giftType, giftID);
                tempClg.freeGift[i].bgName = CommonTools.GetPackageQualityBg(tempClg.freeGift[i].itemID, 5);
                tempClg.freeGift[i].num = int.Parse(itemData.Split(',')[3]);
            }
            for (int i = 0; i < vipGiftIDArr.Length; i++)
            {
                CumulativeLandGiftInfo tempClg = clgInfo[index];
                tempClg.vipGift[i].active = true;
                // VIP qualities start after the free entries. With dropPacket "11,12",
                // dropPacket_vip "21" and quality "2,3,4", the free qualities are 2 and 3, and VIP
                // slot 0 reads index 0 + 2, which gives 4.
                tempClg.vipGift[i].quality = int.Parse(giftQuality[i + giftIDArr.Length]);
                int itemId = int.Parse(vipGiftIDArr[i]);
                string itemData = CommonTools.GetDropPacketData(itemId);
                int giftType = int.Parse(itemData.Split(',')[0]);
                int giftID = int.Parse(itemData.Split(',')[1]);
                tempClg.vipGift[i].itemID = giftID;
                tempClg.vipGift[i].itemType = giftType;
                tempClg.vipGift[i].iconName = CommonTools.GetPackageResIconName(giftType, giftID);
                tempClg.vipGift[i].textName = CommonTools.GetPackageResName(giftType, giftID);
                tempClg.vipGift[i].bgName = CommonTools.GetPackageQualityBg(tempClg.vipGift[i].itemID, 5);
                tempClg.vipGift[i].num = int.Parse(itemData.Split(',')[3]);
            }
        }
        /// <summary>
        /// 获取累计登陆的礼包数据
        /// </summary>
        /// <param name="type"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        private s_gift_info.s_gift_info_data GetGiftData(int type, int level)
        {
            // Scans ids 1 to GetDataCount() and returns the first row that matches both type and
            // level. If none matches, it logs a warning and returns null.
            for (int i = 0; i < s_gift_info.GetDataCount(); i++)
            {
                var item = s_gift_info.GetDataById(i + 1);
                if (item.type == type && item.level == level)
                {
                    return item;
                }
            }
            Debuger.LogWarning("gift not in s_gift_info type : " + type + " level :" + level);
            return null;
        }

        /// <summary>
        /// 获取初始应该显示的
        /// </summary>
        /// <returns></returns>
        private int GetInitShowclgID()
        {
            // First choice: the earliest day with a claimable free gift.
            for (int i = 0; i < clgInfo.Length; i++)
            {
                if (clgInfo[i].freeActive && clgInfo[i].freeUnlock) return i;
            }
            for (int i = 0; i < clgInfo.Length; i++)
            {
                // Otherwise pick the day before the first inactive one, i.e. the latest active
                // day, or the first day when none is active.
                if (!clgInfo[i].freeActive) return Mathf.Max(i - 1, 0);
            }
            // Reached only when all seven free sides are active and none of them is claimable. In
            // that case the first day is selected.
            return 0;
        }

        /// <summary>
        /// 把Info转换成ui所用info
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private GiftsUIInfo.CumulativeLandGift GetclgUiInfo(int index)
        {
            // Builds a new UI object on each call and copies every field out of the day's info.
            CumulativeLandGiftInfo curTempClg = clgInfo[index];
            GiftsUIInfo.CumulativeLandGift uitempClg = new GiftsUIInfo.CumulativeLandGift();
            uitempClg.day = curTempClg.day;
            uitempClg.giftIcon = curTempClg.tagIcon;
            uitempClg.giftName = curTempClg.txt;
            uitempClg.freeActive = curTempClg.freeActive;
            // freeUnlock and vipUnlock are passed on as the UI's UnReceive flags.
            uitempClg.freeUnReceive = curTempClg.freeUnlock;
            uitempClg.freeTitle = curTempClg.freeTitle;
            for (int i = 0; i < curTempClg.freeGift.Length; i++)
            {
                uitempClg.freeGiftInfo[i] = new GiftsUIInfo.GiftInfo();
                uitempClg.freeGiftInfo[i].itemID = curTempClg.freeGift[i].itemID;
                uitempClg.freeGiftInfo[i].itemType = curTempClg.freeGift[i].itemType;
                uitempClg.freeGiftInfo[i].active = curTempClg.freeGift[i].active;
                uitempClg.freeGiftInfo[i].iconName = curTempClg.freeGift[i].iconName;
                uitempClg.freeGiftInfo[i].giftname = curTempClg.freeGift[i].textName;
                uitempClg.freeGiftInfo[i].bgName = curTempClg.freeGift[i].bgName;
                uitempClg.freeGiftInfo[i].num = curTempClg.freeGift[i].num;
                uitempClg.freeGiftInfo[i].quality = curTempClg.freeGift[i].quality;
            }
            uitempClg.vipActive = curTempClg.vipActive;
            uitempClg.vipUnReceive = curTempClg.vipUnlock;
            // Inverted: true in the UI means the local VIP level is below needVip.
            uitempClg.vipUnRecharge = !curTempClg.vipRecharge;
            uitempClg.vipTitle = curTempClg.vipTitle;
            uitempClg.vipWarning = curTempClg.vipWarning;
            for (int i = 0; i < curTempClg.vipGift.Length; i++)
            {
                uitempClg.vipGiftInfo[i] = new GiftsUIInfo.GiftInfo();
                uitempClg.vipGiftInfo[i].itemID = curTempClg.vipGift[i].itemID;
                uitempClg.vipGiftInfo[i].itemType = curTempClg.vipGift[i].itemType;
                uitempClg.vipGiftInfo[i].active = curTempClg.vipGift[i].active;
                uitempClg.vipGiftInfo[i].iconName = curTempClg.vipGift[i].iconName;
                uitempClg.vipGiftInfo[i].giftname = curTempClg.vipGift[i].textName;
                uitempClg.vipGiftInfo[i].bgName = curTempClg.vipGift[i].bgName;
                uitempClg.vipGiftInfo[i].num = curTempClg.vipGift[i].num;
                uitempClg.vipGiftInfo[i].quality = curTempClg.vipGift[i].quality;
            }
            return uitempClg;
        }

        /// <summary>
        /// 选择相应id的礼包
        /// </summary>
        /// <param name="id"></param>
        public void SelectTag(int id)
        {
            // Stored before pushing to the UI, so that a later Receive acts on this same day.
            curClgID = id;
            CumulativeLandGift.Instance.SelectTag(GetclgUiInfo(id));
        }

        /// <summary>
        /// 领取
        /// </summary>
        public void Receive(bool isVip)
        {
            // Clears only the local flag of the current day. A later Init call does not set it
            // back unless the list marks it OPEN again.
            if(isVip) clgInfo[curClgID].vipUnlock = false;
            else clgInfo[curClgID].freeUnlock = false;
            // Refreshes the tab list entry first, then reselects the tab so the detail view shows
            // the new state too.
            CumulativeLandGift.Instance.UpdateTag(GetclgUiInfo(curClgID), curClgID);
            SelectTag(curClgID);
        }

        #region 红点提示
        /// <summary>
        /// 是否领完了所有的礼包
        /// </summary>
        /// <returns></returns>
        public bool AllReceived()
        {
            // Returns true only when every day has both sides active and has nothing left to
            // claim. Any day not yet reached makes it false.
            for (int i = 0; i < clgInfo.Length; i++)
            {
                if (!clgInfo[i].freeActive || !clgInfo[i].vipActive) return false;
                if (clgInfo[i].freeUnlock || clgInfo[i].vipUnlock) return false;
            }
            return true;
        }
        /// <summary>
        /// 是否有任一可领取的礼包
        /// </summary>
        /// <returns></returns>
        public bool HaveCanReceived()
        {
            // The VIP side also needs vipRecharge. Without it, an OPEN VIP reward below the
            // player's level does not light the red dot.
            for (int i = 0; i < clgInfo.Length; i++)
            {
                if (clgInfo[i].freeActive && clgInfo[i].freeUnlock) return true;
                if (clgInfo[i].vipActive && clgInfo[i].vipUnlock && clgInfo[i].vipRecharge) return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// clg信息
        /// </summary>
        public class CumulativeLandGiftInfo
        {
            public int day;
            public string tagIcon = string.Empty;
            public string txt = string.Empty;
            public bool freeActive;
            public bool freeUnlock;
            public string freeTitle = string.Empty;
            /// <summary>
            /// Three slots, filled on the first Init call. Slots that are not listed keep active =
            /// false.
            /// </summary>
            public GiftInfo[] freeGift = new GiftInfo[3];
            /// <summary>
            /// Minimum local VIP level needed for vipRecharge to be set.
            /// </summary>
            public int needVip;
            public bool vipActive;
            public bool vipUnlock;
            public bool vipRecharge;
            public string vipTitle = string.Empty;
            public string vipWarning = string.Empty;
            public GiftInfo[] vipGift = new GiftInfo[3];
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
            /// <summary>
            /// Parsed from the shared quality list in SetBaseClgInfo.
            /// </summary>
            public int quality;
        }
    }
}
