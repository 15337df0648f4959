namespace Seed
{
    /// <summary>
    /// Item kinds as drop and reward types give them. Where lib.ItemType has the kind, the value is
    /// its; consumable, equipment and SKILL_STONE have no lib.ItemType code and take codes above
    /// its codes.
    /// </summary>
    class ItemInstance
    {
        public enum type
        {
            item = (int)lib.ItemType.Goods,
            resources = (int)lib.ItemType.Resource,
            LIVENESS = (int)lib.ItemType.Sprite,
            consumable = 101,
            equipment = 102,
            SKILL_STONE = 103,
        }
    }
}
