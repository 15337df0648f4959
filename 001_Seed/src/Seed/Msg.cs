namespace Seed
{
    /// <summary>
    /// Package ids by package name, for SysUtil.MsgIdSplice; the values are those of Packages.
    /// </summary>
    enum Msg
    {
        contact = Packages.Contact,
    }
}
