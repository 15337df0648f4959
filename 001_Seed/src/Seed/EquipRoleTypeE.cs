namespace Seed
{
    /// <summary>
    /// Whose equipment the equipment screens show: the player's or a pet's.
    /// </summary>
    public enum EquipRoleTypeE
    {
        Role,
        Pet,
    }
}
