namespace Seed
{
    /// <summary>
    /// Package ids as an enum, for SysUtil.MsgIdSplice; the values are those of Packages.
    /// </summary>
    enum MessageIdEnum
    {
        S_EQUIPMENT = Packages.Equip,
        S_STONE = Packages.Stone,
        CHALLENGE_LIMIT = Packages.Challengelimit,
    }
}
