namespace Seed
{
    /// <summary>
    /// Team room constants. MapEntryType holds the TeamMgr.Type values, which are those of
    /// gift.ActivityType.
    /// </summary>
    static class TeamSvr
    {
        public enum MapEntryType
        {
            EntryTypeSamsara = (int)gift.ActivityType.SamsaraAdvance,
        }
    }
}
