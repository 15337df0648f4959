/*
 * Holds the string names of GUI events. Each constant's value is spelled exactly like its
 * identifier, so a frame can register or raise an event through the constant instead of a typed
 * literal.
 */
namespace Seed
{
    /// <summary>
    /// Names of the GUI events some frames register; each name is the event's own.
    /// </summary>
    class EnumTrigger
    {
        /// <summary>
        /// The value is the key that frames register and send under. Changing its spelling here,
        /// without changing every place that uses the literal, separates senders from receivers.
        /// </summary>
        public const string CreateDailyTaskItemsEvent = "CreateDailyTaskItemsEvent";
        public const string DailyTask_AwardItem = "DailyTask_AwardItem";
        public const string DailyTask_GetAward = "DailyTask_GetAward";
        public const string DailyTask_Go = "DailyTask_Go";
        public const string SweetReward_Bg = "SweetReward_Bg";
        public const string SweetReward_Item = "SweetReward_Item";
        public const string Sweet_Ask = "Sweet_Ask";
        public const string Sweet_Close = "Sweet_Close";
        public const string Sweet_Item = "Sweet_Item";
        public const string Sweet_ShowDrop = "Sweet_ShowDrop";
        public const string Sweet_ShowReward = "Sweet_ShowReward";
        public const string Sweet_Treasure = "Sweet_Treasure";
        public const string TalkCustom_Finish = "TalkCustom_Finish";
        public const string TargetGiftInitEnd = "TargetGiftInitEnd";
        public const string TargetGift_ClickBg = "TargetGift_ClickBg";
        public const string TaskAward_GetAward = "TaskAward_GetAward";
        public const string TaskAward_Item = "TaskAward_Item";
        public const string tg_Collect = "tg_Collect";
        public const string tg_Tooltips = "tg_Tooltips";
        public const string tg_close = "tg_close";
    }
}
