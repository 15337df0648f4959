namespace Seed
{
    /// <summary>
    /// The gift package id, for SysUtil.MsgIdSplice.
    /// </summary>
    enum GiftModule
    {
        Id = Packages.Gift,
    }
}
