namespace Seed
{
    /// <summary>
    /// Package ids the pve handlers pass to SysUtil.MsgIdSplice; the values are those of Packages.
    /// </summary>
    enum MsgCategory
    {
        PVE = Packages.Pve,
    }
}
