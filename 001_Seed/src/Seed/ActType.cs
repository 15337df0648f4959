namespace Seed
{
    /// <summary>
    /// Activity types as MsgActivities.getJasonAryByType looks them up; the values are those of
    /// gift.ActivityType.
    /// </summary>
    enum ActType
    {
        TOURNAMENT = (int)gift.ActivityType.PVPBiWu,
    }
}
