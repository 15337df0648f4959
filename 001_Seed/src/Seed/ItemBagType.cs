namespace Seed
{
    /// <summary>
    /// The item types ToolTipsMgr.CreateItemTips shows a tip for: the two drop types whose id is
    /// an item id.
    /// </summary>
    enum ItemBagType
    {
        ITEM = 5,
        TEAMBAG = 13,
    }
}
