/*
 * Gives each equip message a named member whose number is taken from the matching Messages
 * constant. The ids are therefore defined in one place, and this enum only renames them.
 */
namespace Seed
{
    /// <summary>
    /// Message indexes of the equip package, as in Messages.
    /// </summary>
    enum EquipmentMsgIdEnum
    {
        FIND_ROLE_EQUIP = Messages.EquipFindRoleEquip,
        POWER_EQUIP = Messages.EquipPowerEquip,
        PROMOTE_EQUIP = Messages.EquipPromoteEquip,
        ONE_KEY_POWER = Messages.EquipOneKeyPower,
        RECEIVE_POWER_REWARD = Messages.EquipReceivePowerReward,
        REFINE_SUMMARY = Messages.EquipRefineSummary,
        REFINE = Messages.EquipRefine,
        GILD_SUMMARY = Messages.EquipGildSummary,
        GILD = Messages.EquipGild,
        ADVANCED = Messages.EquipAdvanced,
    }
}
