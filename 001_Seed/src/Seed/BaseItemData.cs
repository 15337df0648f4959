namespace Seed
{
    /// <summary>
    /// Item kinds as the bigtype column of s_item_info gives them: role equipment (worn by a
    /// career), pet equipment, the fragments that compound into equipment, and the homeland seeds.
    /// </summary>
    static class BaseItemData
    {
        public enum kind
        {
            EQUIPMENT = 1,
            RELIC = 2,
            COMPOUND = 3,
            HOMELAND_SEED = 18,
        }
    }
}
