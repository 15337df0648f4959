/*
 * Holds plain data for one bag item: its id, count, type pair, power and equip flag.
 */
namespace Seed
{
    public class BagInfo
    {
        #region 接口
		public int itemId;
		public int itemNum;
		public int bigtype;
		public int smalltype;
		public int fight;
		public int devourExp;//吞噬经验
		public int quality;//质量
		public int usingequip;//是否穿了装备，1穿，0没穿
        #endregion
    }
}
