namespace Seed
{
    /// <summary>
    /// How a spirit is opened (s_jingling_info.type): by default, at a level, for diamonds, Last
    /// (shown with a progress of 999), at a combat power or at a VIP level.
    /// </summary>
    enum JinglingType
    {
        Default,
        Level,
        Exchange,
        Last,
        RolePower,
        Vip
    }
}
