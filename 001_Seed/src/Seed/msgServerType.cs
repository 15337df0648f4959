namespace Seed
{
    /// <summary>
    /// Package ids the pvp handlers pass to SysUtil.MsgIdSplice; the values are those of Packages.
    /// </summary>
    enum msgServerType
    {
        PVP = Packages.Pvp,
    }
}
