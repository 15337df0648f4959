namespace Seed
{
    /// <summary>
    /// Told by SyncResourceLogic when a resource changes: its id, new value, the change and where
    /// it came from.
    /// </summary>
    public delegate void SyncResource(int id, long value, int change, int from);
}
