namespace Seed
{
    /// <summary>
    /// Which kind of room RoomListFrame lists.
    /// </summary>
    enum RoomListType
    {
        PVE,
        PVP,
        TheEndBattle,
    }
}
