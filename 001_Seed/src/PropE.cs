/// <summary>
/// Attribute kinds; each value is the attribute's id in s_common_properties, the ids that
/// propertiesId columns list.
/// </summary>
public enum PropE
{
    hp = 4,
    damage = 6,
    armor = 7,
    hit = 12,
    dodge = 13,
    strike = 14,
    resilence = 15,
    criticalDamage = 16,
    AddDamage = 24,
    defenceDamage = 25,
}
