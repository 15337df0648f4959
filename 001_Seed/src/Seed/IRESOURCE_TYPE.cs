namespace Seed
{
    /// <summary>
    /// Resource types of ShopMgr.GetResNum, numbered as CommonTools.GetResNum reads them. CRYSTAL
    /// is the spar (lib.ItemType.Spar); SPIRIT, OMNIFRAGMENT and ACTIVITY_STAMINA are the resource
    /// ids MsgProfile keeps.
    /// </summary>
    enum IRESOURCE_TYPE
    {
        ZEN = 2,
        DIAMOND = 3,
        BOUNSE_DIAMOND = 4,
        ITEM = 5,
        ESSENCE = 7,
        REPUTATION = 8,
        ARENA_SEAL = 9,
        ANCIENT_SEAL = 11,
        CRYSTAL = 16,
        SPIRIT = 20,
        OMNIFRAGMENT = 21,
        ACTIVITY_STAMINA = 28,
    }
}
