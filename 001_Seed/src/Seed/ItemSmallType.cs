namespace Seed
{
    /// <summary>
    /// s_item_info smalltype values of fashion items.
    /// </summary>
    static class ItemSmallType
    {
        public const int FashionWeapon = 1;
        public const int FashionChest = 2;
    }
}
