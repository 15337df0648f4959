namespace Seed
{
    /// <summary>
    /// s_pve_info.type of the stages, by how often they can be played.
    /// </summary>
    enum PveMapType
    {
        Once = 1,
        Daily = 2,
        Weekly = 3,
        Monthly = 4,
    }
}
