namespace Seed
{
    /// <summary>
    /// Package ids of the messages the single-player simulation hands to the handlers.
    /// </summary>
    enum MsgSubAction
    {
        Raid = Packages.Raid,
        Pve = Packages.Pve,
    }
}
