namespace Seed
{
    /// <summary>
    /// What a guild level-up unlocks; a level-up entry's tips tag starts with this type.
    /// </summary>
    class ConGuildLevelup
    {
        public enum UpgradeType
        {
            UpdateToItem = 1,
            UpdateToSkill = 2
        }
    }
}
