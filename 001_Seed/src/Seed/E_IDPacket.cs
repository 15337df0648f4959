namespace Seed
{
    /// <summary>
    /// Resource types of CommonTools.GetResNum.
    /// </summary>
    enum E_IDPacket
    {
        e_Res_Diamond = 3,
    }
}
