namespace Seed
{
    /// <summary>
    /// The four careers by their LocalUserData.Career value.
    /// </summary>
    enum Enum_Career
    {
        Houzi = 1,
        Yaohu = 2,
        Yutu = 3,
        Kuangniu = 4,
    }
}
