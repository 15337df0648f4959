namespace Seed
{
    /// <summary>
    /// Base of a row of an s_*_info table.
    /// </summary>
    public class s_static_info_data
    {
        public int id;
    }
}
