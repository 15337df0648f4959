namespace Seed
{
    /// <summary>
    /// Buy types of the shop; each is the RechargeTapFrame tab its top-up opens (Stamina: 0, the
    /// top-up tab).
    /// </summary>
    internal class s_shop_info
    {
        public enum BuyType
        {
            Stamina = 0
        }
    }
}
