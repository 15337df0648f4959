namespace Seed
{
    /// <summary>
    /// The equipment screen's tab that EquipMgr.mEquipType names.
    /// </summary>
    public enum EquipTypeE
    {
        Strength,
        Devour,
        Gild,
        Promote,
        Jewel,
    }
}
