namespace Seed
{
    /// <summary>
    /// The languages of s_multi_language, one column each.
    /// </summary>
    enum LangType
    {
        Korean,
        English,
        Simplified,
        Traditional,
        Japanese,
    }
}
