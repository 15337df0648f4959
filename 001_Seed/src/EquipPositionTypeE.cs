namespace EquipmentCommon
{
    /// <summary>
    /// Equipment slots; the values are those of equip.PositionType.
    /// </summary>
    public enum EquipPositionTypeE
    {
        WEAPON = (int)equip.PositionType.WEAPON,
        RING = (int)equip.PositionType.RING,
        HEAD = (int)equip.PositionType.HEAD,
        CHEST = (int)equip.PositionType.CHEST,
        SHOES = (int)equip.PositionType.SHOES,
        NECKLACE = (int)equip.PositionType.NECKLACE,
    }
}
