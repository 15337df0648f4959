namespace Seed
{
    /// <summary>
    /// Resource ids of the profile's resource sync, as OpenTreasureFrame reads them: soul jade is
    /// resource 20 (IRESOURCE_TYPE.SPIRIT).
    /// </summary>
    enum ResType
    {
        SOUL_JADE = 20
    }
}
