namespace Seed
{
    /// <summary>
    /// Readiness of a member in a room; a prepare reply flips it (1 - state).
    /// </summary>
    enum RoomUserStatus
    {
        Unready = 0,
        Ready = 1
    }
}
