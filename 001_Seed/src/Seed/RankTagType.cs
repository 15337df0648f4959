namespace Seed
{
    /// <summary>
    /// The guild ranking tabs, numbered as the rank tag buttons send them.
    /// </summary>
    static class RankTagType
    {
        public const int Money = 0;
        public const int War = 1;
        public const int Base = 2;
        public const int PunchUp = 3;
    }
}
