namespace Seed
{
    /// <summary>
    /// Kind of a cost entry: an item of the bag, or one of the player's resources.
    /// </summary>
    enum PackageResType
    {
        PackageResType_Item = (int)ItemInstance.type.item,
        PackageResType_User = (int)ItemInstance.type.resources
    }
}
