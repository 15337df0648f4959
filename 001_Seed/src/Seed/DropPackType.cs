namespace Seed
{
    /// <summary>
    /// Drop types of a reward's "type,id" pair whose id is an item id: the two types the reward
    /// views look up in s_item_info.
    /// </summary>
    enum DropPackType
    {
        DROP_TYPE_ITEM = 5,
        DROP_TYPE_PVP_ITEM = 13,
    }
}
