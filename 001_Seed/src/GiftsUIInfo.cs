/// <summary>
/// Plain data holders passed to the gift screens (seven-day targets, target gifts, cumulative
/// login gifts).
/// </summary>
public class GiftsUIInfo {

    public class SevenTargetInfo {
        public int id;
        public bool hasGet;
        public string targetStr = string.Empty;
        public string targetValue = string.Empty;

        /// <summary>
        /// 1 can claim, 2 already claimed, 3 cannot claim yet.
        /// </summary>
        public int btnStatus;
        public SevenTargetRewardInfo[] rewardInfo = new SevenTargetRewardInfo[3];
    }

    public class SevenTargetRewardInfo {
        public int id;
        public int num;
        public string name = string.Empty;
        public string icon = string.Empty;
        public string bg = string.Empty;
    }

    public class GiftInfo {
        public int itemID;
        public int itemType;
        public bool active;
        public string iconName = string.Empty;
        public string giftname = string.Empty;
        public string bgName = string.Empty;
        public int num;
        public int quality;
    }

    public class TargetGiftInfo {

        /// <summary>
        /// Position in the sorted list; targetId is the table id.
        /// </summary>
        public int uiId;
        public int targetId;
        public bool reached;
        public string txt1 = string.Empty;
        public string txt2 = string.Empty;
        public GiftInfo[] giftInfo = new GiftInfo[4];
    }

    public class CumulativeLandGift {
        public int day;
        public string giftIcon = string.Empty;
        public string giftName = string.Empty;
        public bool freeActive;
        public bool freeUnReceive;
        public string freeTitle = string.Empty;
        public GiftInfo[] freeGiftInfo = new GiftInfo[3];
        public bool vipActive;
        public bool vipUnReceive;
        public bool vipUnRecharge;
        public string vipTitle = string.Empty;
        public string vipWarning = string.Empty;
        public GiftInfo[] vipGiftInfo = new GiftInfo[3];
    }
}
