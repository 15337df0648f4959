using System.Collections.Generic;

namespace Seed
{
    /// <summary>
    /// 装备镶嵌
    /// </summary>
    public class EquipJewelInlay
    {
        /// <summary>
        /// 宝石孔位置
        /// </summary>
        public int pos;
        /// <summary>
        /// 镶嵌宝石道具id
        /// </summary>
        public int itemId;
    }
    /// <summary>
    /// 装备数据
    /// </summary>
    public class EquipInfo
    {
        /// <summary>
        /// 装备id
        /// </summary>
        public int itemId;
        /// <summary>
        /// 锻炼等级
        /// </summary>
        public int powerLv;
        /// <summary>
        /// 收束
        /// </summary>
        public int devourLv;
        /// <summary>
        /// 收束经验
        /// </summary>
        public int devourExp;
        /// <summary>
        /// 是否能宝石镶嵌
        /// </summary>
        public bool jewelStrength;
        /// <summary>
        /// 镀金等级
        /// </summary>
        public int GildLv;
        /// <summary>
        /// 进阶经验
        /// </summary>
        public int jinjieExp;
        /// <summary>
        /// 是否能镀金
        /// </summary>
        public bool canGild = true;
        /// <summary>
        /// 镶嵌宝石集合
        /// </summary>
        public List<EquipJewelInlay> jewelList = new List<EquipJewelInlay>();
    }
    /// <summary>
    /// 装备锻炼
    /// </summary>
    public class EquipStrength
    {
        /// <summary>
        /// 装备部位
        /// </summary>
        public int postion;
        /// <summary>
        /// 锻炼等级
        /// </summary>
        public int level;
        /// <summary>
        /// 是否能继续锻炼
        /// </summary>
        public bool canStrength;
        /// <summary>
        /// 消耗金币
        /// </summary>
        public int costGold;
        /// <summary>
        /// 消耗物品id
        /// </summary>
        public int costItemId;
        /// <summary>
        /// 消耗物品数量
        /// </summary>
        public int costItemNum;
    }
    /// <summary>
    /// 装备收束材料
    /// </summary>
    public class EquipDevourResItemInfo
    {
        /// <summary>
        /// 材料道具id
        /// </summary>
        public int itemId;
        /// <summary>
        /// 材料拥有的总数量
        /// </summary>
        public int numb;
        /// <summary>
        /// 当前已选择的材料数量
        /// </summary>
        public int selectNumb;
    }
    /// <summary>
    /// 装备镀金一次性需要的宝石集合
    /// </summary>
    public class EquipDiamond
    {
        /// <summary>
        /// 宝石道具id
        /// </summary>
        public int itemId;
        /// <summary>
        /// 需要的数量
        /// </summary>
        public int Num;
    }
    /// <summary>
    /// 需要镀金的装备需要当前等级需要的宝石集合
    /// </summary>
    public class EquipDiamonds
    {
        /// <summary>
        /// 装备物品id
        /// </summary>
        public int type;
        /// <summary>
        /// 宝石list
        /// </summary>
        public List<EquipDiamond> diamondList = new List<EquipDiamond>();
    }
}
