namespace Seed
{
    /// <summary>
    /// What a skill costs, as the costType column of s_role_skill_data gives it: a fixed MP amount
    /// or a percentage of MP.
    /// </summary>
    enum SkillCostTypeE
    {
        MP = 1,
        MPPercent = 2,
    }
}
