namespace Seed
{
    /// <summary>
    /// The tabs of the own guild's window, as MyGuild.SetTag numbers them.
    /// </summary>
    static class TagType
    {
        public const int Hall = 1;
        public const int Build = 2;
        public const int Manage = 3;
        public const int Activity = 4;
        public const int Rank = 5;
    }
}
