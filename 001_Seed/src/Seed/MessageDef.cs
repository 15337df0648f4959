namespace Seed
{
    /// <summary>
    /// Message indices within their MessageType package; the values are the Messages ids.
    /// </summary>
    enum MessageDef
    {
        NTC_SHARED_PING = Messages.SharedPing,
        NTC_SHARED_DATA_MD5 = Messages.SharedOnStart,
        NTC_SHARED_PRESS_HOME = Messages.SharedPressHome,
        NTC_SHARED_SERVER_TIME = Messages.SharedServerTime,
        NTC_SHARED_ILLEAGL_THREAD = Messages.SharedIlleaglThread,
        NTC_RAID_LOADING_SUCCESS = Messages.RaidRaidLoadingSuccess,
        NTC_RAID_LOADING_SUCCESS2 = Messages.RaidRaidLoadingSuccess2,
        NTC_RAID_ENTER_MAP = Messages.RaidMapEnter,
        NTC_RAID_LEAVE_CITY = Messages.RaidLeaveCity,
        NTC_RAID_CITY_REFRESH = Messages.RaidCityRefresh,
    }
}
