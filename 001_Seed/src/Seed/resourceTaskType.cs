namespace Seed
{
    /// <summary>
    /// Which activity ResourceTaskFrame and TeamCustomListFrame were opened for.
    /// </summary>
    enum resourceTaskType
    {
        normal,
        exp,
        singleActivity,
        multiActivity,
    }
}
