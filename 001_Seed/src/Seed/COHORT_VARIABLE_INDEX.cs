namespace Seed
{
    /// <summary>
    /// Slots of PlatformHelper.SetCohortVariable.
    /// </summary>
    enum COHORT_VARIABLE_INDEX
    {
        PVE_NUM = 2,
        DUNGENON_NUM = 3,
    }
}
