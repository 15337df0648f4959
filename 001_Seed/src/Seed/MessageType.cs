namespace Seed
{
    /// <summary>
    /// The packages of the messages sent by id name; the values are the Packages ids.
    /// </summary>
    enum MessageType
    {
        NTC_SHARED = Packages.Shared,
        NTC_RAID = Packages.Raid,
    }
}
