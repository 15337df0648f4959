namespace Seed
{
    /// <summary>
    /// Kind of room RoomInsideFrame shows; it picks the channel that room requests go through.
    /// </summary>
    enum RoomInsideType
    {
        Duplicate,
        PVE,
        PVP,
        TheEndBattle
    }
}
