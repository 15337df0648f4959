namespace Seed
{
    /// <summary>
    /// Which activity ResourceTaskFrame and TeamCustomListFrame were opened for.
    /// </summary>
    enum resourceTaskType
    {
        exp,
        normal,
        singleActivity,
        multiActivity,
    }
}
