/*
 * Keeps the local player's equipment state in one lazily created manager: hero, pet and promotion
 * lists of EquipInfo, diamond groups built from the compound table and the bag, and a static
 * per-slot strengthening table. Methods that take response messages write gild, refine (devour)
 * and jinjie data onto the hero list, then push derived values such as canGild, progress bars,
 * next-item previews and red-dot markers into the equipment UI frames. The devour panel keeps
 * state across calls: devourCurTag picks the hero equipment being worked on, resItemList holds the
 * bag materials in display order, and devourAddExp with jinjieEquipNum accumulate the current
 * selection until a tab switch or result resets them. Hero list index i is also the index of that
 * equipment's UI item and devour tag, so the list must be filled before the frames read from it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    // 装备管理器
    public class EquipMgr
    {
        // 装备类型
        public EquipRoleTypeE mRoleType;
        public EquipTypeE mEquipType;
        
        public int HasGetAllAwardRank;
        public int HasGetPetAllAwardRank;

        public EquipRoleTypeE mJewelRoleType;
        public EquipRoleTypeE mGildRoleType;
        
        private static EquipMgr instance = null;
        public EquipMgr()
        {
            
        }
        /// <summary>
        /// Creates the manager on first access and runs Init once; later calls return the same
        /// object until DestoryEquipMgr sets it back to null, after which the next access builds a
        /// fresh, empty manager.
        /// </summary>
        public static EquipMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EquipMgr();
                    instance.Init();
                }
                return instance;
            }
        }

        /// <summary>
        /// Empties the per-instance lists and drops the singleton. It reads instance directly, so
        /// it must only be called after Instance has been accessed; with instance still null the
        /// first loop throws NullReferenceException. roleEquipStrengthDic is static and is not
        /// touched here, so strengthening state outlives the manager.
        /// </summary>
        public static void DestoryEquipMgr()
        {
            for (int i = 0; i < instance.diamondsInfoList.Count; i++)
            {
                instance.diamondsInfoList[i].diamondList.Clear();
            }
            instance.diamondsInfoList.Clear();
            instance.roleEquipInfoList.Clear();
            instance.petEquipInfoList.Clear();
            instance.itemInfoDic.Clear();
            instance.promoteEquipInfoList.Clear();
            instance = null;
        }
        
        /// <summary>
        /// Hero equipment in display order; index i here is index i in EquipmentItemsList,
        /// EquipJewelItemsList and the devour tag list.
        /// </summary>
        private List<EquipInfo> roleEquipInfoList = new List<EquipInfo>();
        private List<EquipInfo> petEquipInfoList = new List<EquipInfo>();
        private List<EquipInfo> promoteEquipInfoList = new List<EquipInfo>();
        /// <summary>
        /// Filled by FillDiamondsEquipInfo: one EquipDiamonds per run of adjacent compound rows
        /// sharing a type, each holding the bag items of that run with a nonzero count.
        /// </summary>
        private List<EquipDiamonds> diamondsInfoList = new List<EquipDiamonds>();

        private Dictionary<int, int> itemInfoDic = new Dictionary<int, int>();

        /// <summary>
        /// Keyed by slot (the item's smalltype). Being static, InitRoleEquipStrength and
        /// HaveCanStrengthEquip can fill and read it without the singleton, and it survives
        /// DestoryEquipMgr.
        /// </summary>
        public static Dictionary<int, EquipStrength> roleEquipStrengthDic = new Dictionary<int, EquipStrength>();
        public EquipRoleTypeE mOpenEquipType = EquipRoleTypeE.Role;
        public EquipRoleTypeE mOpenJewelEquipType = EquipRoleTypeE.Role;
        
        private void Init()
        {
        }

        #region 英雄装备
        public void ResetRoleEquips()
        {
            roleEquipInfoList.Clear();
        }
        
        /// <summary>
        /// Appended in call order with no duplicate check; a repeated itemId makes
        /// GetRoleEquipInfoByItemId return the earlier entry.
        /// </summary>
        public void AddRoleEquipItem(EquipInfo equipInfo)
        {
            roleEquipInfoList.Add(equipInfo);
        }

        public int  GetRoleEquipInfoCount()
        {
            return roleEquipInfoList.Count;
        }
        
        /// <summary>
        /// index must lie in 0..count-1, or the List indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public EquipInfo GetRoleEquipInfoByIndex(int index)
        {
            return roleEquipInfoList[index];
        }
        
        /// <summary>
        /// Linear search returning the first entry with a matching itemId, or null when none
        /// matches, so callers must handle null.
        /// </summary>
        public EquipInfo GetRoleEquipInfoByItemId(int id)
        {
            for (int i = 0, max = roleEquipInfoList.Count; i < max; i++)
            {
                if (roleEquipInfoList[i].itemId == id)
                {
                    return roleEquipInfoList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// List.Sort is not stable, so entries that compare equal on both keys may change their
        /// relative order.
        /// </summary>
        public void SortRoleEquipItem()
        {
            roleEquipInfoList.Sort(CompareRoleEquipFunc);
        }

        /// <summary>
        /// Orders ascending by powerLv, then by the item table's smalltype; a null argument makes
        /// the pair compare equal. Example: powerLv 3 against 5 gives -1 with no table lookup;
        /// powerLv 4 against 4 with smalltypes 2 and 1 gives 1.
        /// </summary>
        public static int CompareRoleEquipFunc(EquipInfo a, EquipInfo b)
        {
            if (a != null && b != null)
            {
                if (a.powerLv < b.powerLv)
                {
                    return -1;
                }
                if (a.powerLv > b.powerLv)
                {
                    return 1;
                }
                s_item_info.s_item_info_data aData = s_item_info.GetDataById(a.itemId);
                s_item_info.s_item_info_data bData = s_item_info.GetDataById(b.itemId);
                if (aData.smalltype < bData.smalltype)
                {
                    return -1;
                }
                if (aData.smalltype > bData.smalltype)
                {
                    return 1;
                }
            }
            return 0;
        }

        public void SortRoleEquipItemByType()
        {
            roleEquipInfoList.Sort(CompareRoleEquipTypeFunc);
        }
        
        /// <summary>
        /// Orders by smalltype alone, ignoring powerLv; a null argument makes the pair compare
        /// equal.
        /// </summary>
        public static int CompareRoleEquipTypeFunc(EquipInfo a, EquipInfo b)
        {
            if (a != null && b != null)
            {
                s_item_info.s_item_info_data aData = s_item_info.GetDataById(a.itemId);
                s_item_info.s_item_info_data bData = s_item_info.GetDataById(b.itemId);
                if (aData.smalltype < bData.smalltype)
                {
                    return -1;
                }
                if (aData.smalltype > bData.smalltype)
                {
                    return 1;
                }
            }
            return 0;
        }
        #endregion
        
        #region 宠物装备
        public void ResetPetEquips()
        {
            petEquipInfoList.Clear();
        }

        public void AddPetEquipItem(EquipInfo equipInfo)
        {
            petEquipInfoList.Add(equipInfo);
        }
        
        public int GetPetEquipInfoCount()
        {
            return petEquipInfoList.Count;
        }
        
        public EquipInfo GetPetEquipInfoByIndex(int index)
        {
            return petEquipInfoList[index];
        }
        
        public EquipInfo GetPetEquipInfoByItemId(int id)
        {
            for (int i = 0, max = petEquipInfoList.Count; i < max; i++)
            {
                if (petEquipInfoList[i].itemId == id)
                {
                    return petEquipInfoList[i];
                }
            }
            return null;
        }

        public void SortPetEquipItem()
        {
            petEquipInfoList.Sort(ComparePetEquipFunc);
        }
        
        /// <summary>
        /// Orders pet equipment ascending by powerLv, then by smalltype, the same keys as the hero
        /// comparer.
        /// </summary>
        public static int ComparePetEquipFunc(EquipInfo a, EquipInfo b)
        {
            if (a != null && b != null)
            {
                if (a.powerLv < b.powerLv)
                {
                    return -1;
                }
                if (a.powerLv > b.powerLv)
                {
                    return 1;
                }
            }
            s_item_info.s_item_info_data aData = s_item_info.GetDataById(a.itemId);
            s_item_info.s_item_info_data bData = s_item_info.GetDataById(b.itemId);
            if (aData.smalltype < bData.smalltype)
            {
                return -1;
            }
            if (aData.smalltype > bData.smalltype)
            {
                return 1;
            }
            return 0;
        }
        
        public void SortPetEquipItemByType()
        {
            petEquipInfoList.Sort(ComparePetEquipTypeFunc);
        }
        
        /// <summary>
        /// Orders pet equipment by smalltype only.
        /// </summary>
        public static int ComparePetEquipTypeFunc(EquipInfo a, EquipInfo b)
        {
            s_item_info.s_item_info_data aData = s_item_info.GetDataById(a.itemId);
            s_item_info.s_item_info_data bData = s_item_info.GetDataById(b.itemId);
            if (aData.smalltype < bData.smalltype)
            {
                return -1;
            }
            if (aData.smalltype > bData.smalltype)
            {
                return 1;
            }
            return 0;
        }
        #endregion

        /// <summary>
        /// Reads the count from BagMgr on every call; nothing is cached here.
        /// </summary>
        public int GetItemById(int id)
        {
            return BagMgr.Instance.GetItemNumById(id);
        }
        
        #region 进阶选择
        public void ResetPromoteEquips()
        {
            promoteEquipInfoList.Clear();
        }
        
        public void AddPromoteEquipItem(EquipInfo equipInfo)
        {
            promoteEquipInfoList.Add(equipInfo);
        }
        public int GetPromoteEquipInfoCount()
        {
            return promoteEquipInfoList.Count;
        }
        
        public EquipInfo GetPromoteEquipInfoByIndex(int index)
        {
            return promoteEquipInfoList[index];
        }

        /// <summary>
        /// Removal shifts every later entry down one index, so a caller removing inside an index
        /// loop must step back.
        /// </summary>
        public void RemovePromoteEquipInfoByIndex(int index)
        {
            promoteEquipInfoList.RemoveAt(index);
        }
        #endregion
        
        public int GetDiamondsEquipInfoCount()
        {
            return diamondsInfoList.Count;
        }

        /// <summary>
        /// 取出宝石数据
        /// </summary>
        public void FillDiamondsEquipInfo()
        {
            // Type of the last kept row; starting at -1 forces a new group on the first kept row.
            int oldTypeData = -1;
            s_compound_info.s_compound_info_data equipVStoneData = null;
            EquipDiamonds diamonds = null;
            int itemNum = 0;
            // Walks compound rows by id from 1 up to the row count, so it expects ids to run
            // contiguously from 1. It appends to diamondsInfoList without clearing it, so
            // ClearDiamonds has to run first, as UpdateRoleEquipJewelStrengthState does, or groups
            // are duplicated.
            for (int i = 1, max = s_compound_info.GetDataCount(); i <= max; i++)
            {
                equipVStoneData = s_compound_info.GetDataById(i);
                
                // Only rows with type below 100 are read, and the whole frontid string is parsed
                // as one item id.
                if (equipVStoneData.type < 100)
                {
                    itemNum = BagMgr.Instance.GetItemNumById(int.Parse(equipVStoneData.frontid));
                    // Rows whose item the bag doesn't hold are skipped and leave oldTypeData
                    // alone, so they never split a group.
                    if (itemNum > 0)
                    {
                        // A new group starts whenever the type differs from the last kept row, so
                        // only adjacent rows of one type merge. Example: kept rows with types 1,
                        // 1, 2, 1 give three groups: [1,1], [2], [1].
                        if (oldTypeData != equipVStoneData.type)
                        {
                            oldTypeData = equipVStoneData.type;
                            diamonds = new EquipDiamonds();
                            diamonds.type = oldTypeData;
                            diamondsInfoList.Add(diamonds);
                        }
                        EquipDiamond item = new EquipDiamond();
                        item.itemId = int.Parse(equipVStoneData.frontid);
                        item.Num = itemNum;
                        diamonds.diamondList.Add(item);
                    }
                }
            }
        }
            
        public EquipDiamonds GetDiamondsInfoByIndex(int index)
        {
            return diamondsInfoList[index];
        }
        
        public EquipDiamond GetDiamondInfoByIndex(int diamondsIndex, int index)
        {
            return diamondsInfoList[diamondsIndex].diamondList[index];
        }

        /// <summary>
        /// Adds num, which may be negative, to the diamond itemId in group diamondsIndex. If the
        /// entry exists its count changes and it is removed when the result is exactly 0; otherwise
        /// a new entry goes before the first larger itemId, keeping ascending order, or at the end.
        /// Example: ids [101, 105] with itemId 103 inserts at index 1, giving [101, 103, 105].
        /// </summary>
        public void AddDiamondNumById(int diamondsIndex, int itemId, int num)
        {
            int allNum = diamondsInfoList[diamondsIndex].diamondList.Count;
            EquipDiamond item = null;
            int i = 0;
            for (; i < allNum; i++)
            {
                item = diamondsInfoList[diamondsIndex].diamondList[i];
                if (itemId == item.itemId)
                {
                    item.Num += num;
                    if (item.Num == 0)
                    {
                        diamondsInfoList[diamondsIndex].diamondList.RemoveAt(i);
                    }
                    break;
                }
            }
            // i only reaches allNum when the first loop found no match; a break on a found entry
            // leaves i below allNum.
            if (i == allNum)
            {
                i = 0;
                for (; i < allNum; i++)
                {
                    item = diamondsInfoList[diamondsIndex].diamondList[i];
                    if (itemId < item.itemId)
                    {
                        EquipDiamond newItem = new EquipDiamond();
                        newItem.itemId = itemId;
                        newItem.Num = num;
                        diamondsInfoList[diamondsIndex].diamondList.Insert(i, newItem);
                        break;
                    }
                }
                // No larger itemId exists, so the new entry belongs at the end.
                if (i == allNum)
                {
                    EquipDiamond newItem = new EquipDiamond();
                    newItem.itemId = itemId;
                    newItem.Num = num;
                    diamondsInfoList[diamondsIndex].diamondList.Add(newItem);
                }
            }
        }

        /// <summary>
        /// Returns 0 for an itemId absent from the group; diamondsIndex itself must be a valid
        /// group index.
        /// </summary>
        public int GetDiamondNumById(int diamondsIndex, int itemId)
        {
            int allNum = diamondsInfoList[diamondsIndex].diamondList.Count;
            EquipDiamond item = null;
            for (int i = 0; i < allNum; i++)
            {
                item = diamondsInfoList[diamondsIndex].diamondList[i];
                if (itemId == item.itemId)
                {
                    return item.Num;
                }
            }
            return 0;
        }

        /// <summary>
        /// 清空宝石列表
        /// </summary>
        public void ClearDiamonds()
        {
            // Each group's inner list is emptied before the outer list is cleared.
            for (int i = 0; i < diamondsInfoList.Count; i++)
            {
                diamondsInfoList[i].diamondList.Clear();
            }
            diamondsInfoList.Clear();
        }

        /// <summary>
        /// Set to true by AddDevourInfoInRoleEquipInfoList once the refine summary has been
        /// applied.
        /// </summary>
        public bool hadDevourInfo = false;
        /// <summary>
        /// Bag materials with devour exp, in the same order as the resource items on the devour
        /// panel; DevourSelectResItem and ClickDevourButton address entries by that shared index,
        /// and selectNumb counts the units picked from each.
        /// </summary>
        List<EquipDevourResItemInfo> resItemList = new List<EquipDevourResItemInfo>();
        /// <summary>
        /// Sum of upgradeexp over every unit currently selected; the gold cost and previewed
        /// progress derive from it.
        /// </summary>
        private int devourAddExp = 0;
        /// <summary>
        /// Index into roleEquipInfoList of the equipment the devour panel is working on.
        /// </summary>
        private int devourCurTag = 0;
        /// <summary>
        /// Total units selected across all materials; DevourSelectResItem refuses to go past 6.
        /// </summary>
        private int jinjieEquipNum = 0;

        /// <summary>
        /// Copies gild levels from the summary onto matching role equipment by slot, then computes
        /// canGild from the next level's cost. canGild starts true for each item and is set to false
        /// when any cost is not met.
        /// </summary>
        public void AddGildInfoInRoleEquipInfoList(equip.GildSummaryResponse msgData)
        {
            s_item_info.s_item_info_data itemData = null;
            List<s_equip_dujin_info.s_equip_dujin_info_data> dataArray = null;
            List<s_equip_dujin_info.s_equip_dujin_info_data> dataArrayNext = null;
            // Every hero equipment is recomputed, whether or not the summary lists its slot.
            for (int j = 0; j < roleEquipInfoList.Count; j++)
            {
                itemData = s_item_info.GetDataById(roleEquipInfoList[j].itemId);
                // No break, so if the summary lists a slot twice the last entry wins; equipment
                // whose slot is absent keeps its previous GildLv.
                for (int i = 0; i < msgData.list.Count; i++)
                {
                    if (itemData.smalltype == (int)msgData.list[i].position_type)
                    {
                        roleEquipInfoList[j].GildLv = msgData.list[i].level;
                    }
                }
                // GildLv 0 reads the level-1 row, so dataArray is the row for the current level,
                // or level 1 when nothing is gilded yet.
                if (roleEquipInfoList[j].GildLv == 0)
                {
                    dataArray = s_equip_dujin_info.GetDataByQuery(new string[] { "level", "profession", "part" }, new string[] { "==", "==", "==" }, new string[] { "1", App.game.localUserData.Career.ToString(), itemData.smalltype.ToString() });
                }
                else
                {
                    dataArray = s_equip_dujin_info.GetDataByQuery(new string[] { "level", "profession", "part" }, new string[] { "==", "==", "==" }, new string[] { roleEquipInfoList[j].GildLv.ToString(), App.game.localUserData.Career.ToString(), itemData.smalltype.ToString() });
                }
                // dataArrayNext is the row whose cost gets checked: the current level's row when
                // its target is 0, otherwise the next level's. Both queries index [0], so the
                // table needs a row for every (level, career, slot) asked for.
                if (dataArray[0].target == 0)
                {
                    dataArrayNext = s_equip_dujin_info.GetDataByQuery(new string[] { "level", "profession", "part" }, new string[] { "==", "==", "==" }, new string[] { roleEquipInfoList[j].GildLv.ToString(), App.game.localUserData.Career.ToString(), itemData.smalltype.ToString() });
                }
                else
                {
                    dataArrayNext = s_equip_dujin_info.GetDataByQuery(new string[] { "level", "profession", "part" }, new string[] { "==", "==", "==" }, new string[] { (roleEquipInfoList[j].GildLv+1).ToString(), App.game.localUserData.Career.ToString(), itemData.smalltype.ToString() });
                }
                // item, value and type are parallel comma lists with one cost per position.
                // Example: item "1001,2", value "3,500", type "5,1" requires 3 of bag item 1001
                // and 500 Coin.
                string[] items = dataArrayNext[0].item.Split(',');
                string[] nums = dataArrayNext[0].value.Split(',');
                string[] types = dataArrayNext[0].type.Split(',');
                // Starts true and only ever flips to false. A current row with target 0 fails
                // every cost entry, so such equipment ends false whenever its cost row has at
                // least one entry.
                roleEquipInfoList[j].canGild = true;
                for (int k = 0; k < items.Length; k++)
                {
                    // Type "5" costs are checked against bag counts; any other type goes by its
                    // item id, with id 2 checked against Coin and every other id against
                    // omniFragment.
                    if (types[k].Equals("5"))
                    {
                        s_item_info.s_item_info_data item = s_item_info.GetDataById(int.Parse(items[k]));
                        if (BagMgr.Instance.GetItemNumById(int.Parse(items[k])) < int.Parse(nums[k]) || dataArray[0].target == 0)
                        {
                            roleEquipInfoList[j].canGild = false;
                        }
                    }
                    else
                    {
                        s_resources_info.s_resources_info_data item = s_resources_info.GetDataById(int.Parse(items[k]));
                        if (int.Parse(items[k]) == 2)
                        {
                            if (App.game.localUserData.Coin < int.Parse(nums[k]) || dataArray[0].target == 0)
                            {
                                roleEquipInfoList[j].canGild = false;
                            }
                        }
                        else
                        {
                            if (App.game.localUserData.omniFragment < int.Parse(nums[k]) || dataArray[0].target == 0)
                            {
                                roleEquipInfoList[j].canGild = false;
                            }
                        }
                    }
                }
            }
            // Runs after every equipment's GildLv and canGild are set, so the frame reads finished
            // values.
            EquipmentFrame.Instance.InitEquipGild();
        }

        /// <summary>
        /// Applies one gild result: equipment in the reply's slot takes new_level, then canGild is
        /// recomputed for every hero equipment with the same rules as
        /// AddGildInfoInRoleEquipInfoList. The halo id is sampled before and after so a changed
        /// halo effect can be rebuilt on the player.
        /// </summary>
        public void GildUpdate(equip.GildResponse msgData)
        {
            s_item_info.s_item_info_data itemData = null;
            List<s_equip_dujin_info.s_equip_dujin_info_data> dataArray = null;
            List<s_equip_dujin_info.s_equip_dujin_info_data> dataArrayNext = null;
            // Taken before any level changes; compared at the end to see whether this update
            // changed the halo.
            int originId = PlayerObject.CurSelfHaloId();
            for (int j = 0; j < roleEquipInfoList.Count; j++)
            {
                itemData = s_item_info.GetDataById(roleEquipInfoList[j].itemId);
                // Only the matching slot changes level; the other entries keep theirs but still
                // get canGild recomputed below.
                if (itemData.smalltype == (int)msgData.position_type)
                {
                    roleEquipInfoList[j].GildLv = msgData.new_level;
                }
                if (roleEquipInfoList[j].GildLv == 0)
                {
                    dataArray = s_equip_dujin_info.GetDataByQuery(new string[] { "level", "profession", "part" }, new string[] { "==", "==", "==" }, new string[] { "1", App.game.localUserData.Career.ToString(), itemData.smalltype.ToString() });
                }
                else
                {
                    dataArray = s_equip_dujin_info.GetDataByQuery(new string[] { "level", "profession", "part" }, new string[] { "==", "==", "==" }, new string[] { roleEquipInfoList[j].GildLv.ToString(), App.game.localUserData.Career.ToString(), itemData.smalltype.ToString() });
                }
                if (dataArray[0].target == 0)
                {
                    dataArrayNext = s_equip_dujin_info.GetDataByQuery(new string[] { "level", "profession", "part" }, new string[] { "==", "==", "==" }, new string[] { roleEquipInfoList[j].GildLv.ToString(), App.game.localUserData.Career.ToString(), itemData.smalltype.ToString() });
                }
                else
                {
                    dataArrayNext = s_equip_dujin_info.GetDataByQuery(new string[] { "level", "profession", "part" }, new string[] { "==", "==", "==" }, new string[] { (roleEquipInfoList[j].GildLv + 1).ToString(), App.game.localUserData.Career.ToString(), itemData.smalltype.ToString() });
                }
                string[] items = dataArrayNext[0].item.Split(',');
                string[] nums = dataArrayNext[0].value.Split(',');
                string[] types = dataArrayNext[0].type.Split(',');
                roleEquipInfoList[j].canGild = true;
                for (int k = 0; k < items.Length; k++)
                {
                    if (types[k].Equals("5"))
                    {
                        s_item_info.s_item_info_data item = s_item_info.GetDataById(int.Parse(items[k]));
                        if (BagMgr.Instance.GetItemNumById(int.Parse(items[k])) < int.Parse(nums[k]) || dataArray[0].target == 0)
                        {
                            roleEquipInfoList[j].canGild = false;
                        }
                    }
                    else
                    {
                        s_resources_info.s_resources_info_data item = s_resources_info.GetDataById(int.Parse(items[k]));
                        if (int.Parse(items[k]) == 2)
                        {
                            if (App.game.localUserData.Coin < int.Parse(nums[k]) || dataArray[0].target == 0)
                            {
                                roleEquipInfoList[j].canGild = false;
                            }
                        }
                        else
                        {
                            if (App.game.localUserData.omniFragment < int.Parse(nums[k]) || dataArray[0].target == 0)
                            {
                                roleEquipInfoList[j].canGild = false;
                            }
                        }
                    }
                }
                // These three calls sit inside the loop, so they run once per hero equipment,
                // always with the reply's slot and level. The tab index is position_type minus 1,
                // so slot 1 maps to tab 0.
                EquipmentFrame.Instance.RefreshGild(msgData.new_level);
                EquipmentFrame.Instance.RefreshGildTab((int)msgData.position_type - 1, msgData.new_level);
                App.game.localUserData.gildData[(int)msgData.position_type] = msgData.new_level;
            }
            // Halo changed: the old shadow is hidden and a new effect is created, parented under
            // the player's transform, then raised 0.2 on Y, turned 180 degrees about Y and scaled
            // to 0.8. The parent is set first so these local values are relative to the player.
            if (originId != PlayerObject.CurSelfHaloId())
            {
                ObjectContainer.GetPlayerObject(App.game.localUserData.UserID).SetShadowActive(false);
                ObjectContainer.GetPlayerObject(App.game.localUserData.UserID).shadowObject = App.game.sceneMgr.effectManager.CreateEffect(PlayerObject.CurSelfHaloId(), Vector3.zero, ObjectContainer.GetPlayerObject(App.game.localUserData.UserID), true);
                ObjectContainer.GetPlayerObject(App.game.localUserData.UserID).shadowObject.gameObject.transform.parent = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID).GameObjectTransform;
                ObjectContainer.GetPlayerObject(App.game.localUserData.UserID).shadowObject.gameObject.transform.localPosition = new Vector3(0, 0.2f, 0);
                ObjectContainer.GetPlayerObject(App.game.localUserData.UserID).shadowObject.gameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
                ObjectContainer.GetPlayerObject(App.game.localUserData.UserID).shadowObject.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
        }

        /// <summary>
        /// Copies refine level and exp onto each hero equipment from the summary entry for its
        /// slot, the first match winning, then marks the summary as received and opens the devour
        /// view. Equipment whose slot is absent keeps its values.
        /// </summary>
        public void AddDevourInfoInRoleEquipInfoList(equip.RefineSummaryResponse msgData)
        {
            for (int j = 0; j < roleEquipInfoList.Count; j++)
            {
                for (int i = 0; i < msgData.list.Count; i++)
                {
                    if (s_item_info.GetDataById(roleEquipInfoList[j].itemId).smalltype == (int)msgData.list[i].position_type)
                    {
                        roleEquipInfoList[j].devourLv = msgData.list[i].level;
                        roleEquipInfoList[j].devourExp = msgData.list[i].exp;
                        break;
                    }
                }
            }
            hadDevourInfo = true;
            ShowDevour();
        }

        /// <summary>
        /// Tags are built in hero list order, so tag index equals roleEquipInfoList index and
        /// devourCurTag can address both.
        /// </summary>
        private void InitDevourTag()
        {
            EquipmentDevour.Instance.InitTag(GetEquipDevourTagUIInfoList());
        }
        private List<EquipmentDevourUIInfo.Tag> GetEquipDevourTagUIInfoList()
        {
            List<EquipmentDevourUIInfo.Tag> returnArray = new List<EquipmentDevourUIInfo.Tag>();
            for (int i = 0; i < roleEquipInfoList.Count; i++)
            {
                EquipmentDevourUIInfo.Tag tag = new EquipmentDevourUIInfo.Tag();
                s_item_info.s_item_info_data itemData = s_item_info.GetDataById(roleEquipInfoList[i].itemId);
                tag.itemIcon = itemData.icon;
                tag.itemBg = CommonTools.GetPackageQualityBg(itemData.id, 5);
                tag.itemName = CommonTools.GetEquipPositionName(itemData.bigtype, itemData.smalltype);
                tag.strengthLv = roleEquipInfoList[i].powerLv;
                // Devour icons come from the refine row for the player's career, the slot and the
                // current devourLv.
                tag.devourNameList = GetEquipPositionDevourIcon(App.game.localUserData.Career, itemData.smalltype, roleEquipInfoList[i].devourLv);
                returnArray.Add(tag);
            }
            return returnArray;
        }
        public void ShowDevour()
        {
            // Order matters: the panel is shown, tags are built, resItemList is rebuilt, and only
            // then does ShowDevourSelectEquip(0) reset the selection against the new list. Index 0
            // requires at least one hero equipment.
            EquipmentDevour.Instance.InfoTran.localScale = Vector3.one;
            InitDevourTag();
            ShowDevourResItem();
            ShowDevourSelectEquip(0);
        }
        private void ShowDevourResItem()
        {
            EquipmentDevour.Instance.InitResItem(GetDevourResItemList());
            // Raised after the resource items are set, so listeners see the rebuilt list.
            App.game.guiMgr.sendEvnet("Equipment_ResItemInitEnd", string.Empty);
        }
        /// <summary>
        /// Rebuilds resItemList and the matching UI list from bag items with devourExp above 0.
        /// Each kept bag item adds one entry to both lists at the same index, with the count shown
        /// as count/count since nothing is selected yet.
        /// </summary>
        private List<EquipmentDevourUIInfo.ResItem> GetDevourResItemList()
        {
            List<EquipmentDevourUIInfo.ResItem> returnArray = new List<EquipmentDevourUIInfo.ResItem>();
            resItemList.Clear();
            for (int i = 0, max = BagMgr.Instance.GetItemsCount(); i < max; i++)
            {
                // The bag is sorted before each read, so index i addresses the sorted order.
                BagMgr.Instance.SortItem(false);
                BagInfo bagInfo = BagMgr.Instance.GetItemByIndex(i);
                if (bagInfo.devourExp > 0)
                {
                    EquipDevourResItemInfo newItem = new EquipDevourResItemInfo();
                    newItem.itemId = bagInfo.itemId;
                    newItem.numb = bagInfo.itemNum;
                    newItem.selectNumb = 0;
                    resItemList.Add(newItem);
                    EquipmentDevourUIInfo.ResItem item = new EquipmentDevourUIInfo.ResItem();
                    item.itemIcon = s_item_info.GetDataById(bagInfo.itemId).icon;
                    item.itemBg = CommonTools.GetPackageQualityBg(bagInfo.itemId, 5);
                    item.numb = bagInfo.itemNum.ToString() + "/" + bagInfo.itemNum.ToString();
                    item.isFragment = CommonTools.ItemIsFragment(bagInfo.itemId);
                    item.isUp = ItemIsBetterAtMyEquipByItemid(newItem.itemId);
                    returnArray.Add(item);
                }
            }
            // Moves every entry whose isUp is set to the end, making the same move in resItemList
            // so both lists stay index-aligned. After a move i and max step back, so the entry
            // that slid into i is checked and moved entries aren't revisited. Example: flags [no,
            // up, no, up] end as [no, no, up, up], each group keeping its order.
            for (int i = 0, max = returnArray.Count; i < max; i++)
            {
                if (returnArray[i].isUp)
                {
                    EquipmentDevourUIInfo.ResItem item = returnArray[i];
                    EquipDevourResItemInfo resItem = resItemList[i];
                    returnArray.RemoveAt(i);
                    returnArray.Add(item);
                    resItemList.RemoveAt(i);
                    resItemList.Add(resItem);
                    i--;
                    max--;
                }
            }
            // Caps the displayed list at 72 entries by removing from the end, which is where the
            // isUp entries were moved.
            while(returnArray.Count > 72)
            {
                returnArray.RemoveAt(returnArray.Count - 1);
            }
            return returnArray;
        }

        /// <summary>
        /// Switches the panel to hero equipment id: the accumulated exp and unit count are reset,
        /// selected materials are cleared in the UI, and the info panel shows the item, its jinjie
        /// progress and the item it advances into.
        /// </summary>
        public void ShowDevourSelectEquip(int id)
        {
            devourCurTag = id;
            devourAddExp = 0;
            jinjieEquipNum = 0;
            // Only entries with a selection need a UI reset; they go back to showing their full
            // count as count/count.
            for (int i = 0; i < resItemList.Count; i++)
            {
                if (resItemList[i].selectNumb > 0)
                {
                    resItemList[i].selectNumb = 0;
                    string numb = resItemList[i].numb.ToString() + "/" + resItemList[i].numb.ToString();
                    EquipmentDevour.Instance.SetResItemState(i, numb, false);
                }
            }
            EquipInfo equipInfo = roleEquipInfoList[id];
            s_item_info.s_item_info_data itemData = s_item_info.GetDataById(equipInfo.itemId);
            string itemIcon = itemData.icon;
            string itemName = App.game.multiLangMgr.GetText(itemData.name);
            string itemBg = CommonTools.GetPackageQualityBg(itemData.id, 5);
            string itemPositionDes = CommonTools.GetEquipPositionName(itemData.bigtype, itemData.smalltype);
            int dengji = itemData.dangci;
            // The preview uses the next dangci's row if there is one, else the current row. The
            // current dangci's row must exist, since its exp and, as fallback, its id_jinjie are
            // read without a null check.
            s_equip_jinjie_info.s_equip_jinjie_info_data jinjieData = GetEquipJinjieData(App.game.localUserData.Career, itemData.smalltype, dengji + 1);
            if (jinjieData == null)
            {
                jinjieData = GetEquipJinjieData(App.game.localUserData.Career, itemData.smalltype, dengji);
            }
            s_item_info.s_item_info_data nextItemData = s_item_info.GetDataById(jinjieData.id_jinjie);
            string nextItemIcon = nextItemData.icon;
            string nextItemName = App.game.multiLangMgr.GetText(nextItemData.name);
            string nextItemBg = CommonTools.GetPackageQualityBg(nextItemData.id, 5);
            bool isHighest = false;
            int allExp = GetEquipJinjieData(App.game.localUserData.Career, itemData.smalltype, dengji).exp;
            // An exp of 999999 sets isHighest: the slider then stays 0 while the text still shows
            // jinjieExp/999999.
            if (allExp == 999999)
            {
                isHighest = true;
            }
            float slider = 0;
            if (!isHighest)
            {
                // Example: jinjieExp 30 with allExp 120 gives 0.25; jinjieExp 150 would give 1.25,
                // clamped to 1.
                slider = (float)equipInfo.jinjieExp / (float)allExp;
                if (slider > 1)
                {
                    slider = 1;
                }
            }
            string exp = equipInfo.jinjieExp.ToString() + "/" + allExp.ToString();
            
            EquipmentDevour.Instance.ShowSelectInfo(itemName, itemIcon, itemBg, slider, exp, isHighest, itemPositionDes, id, nextItemName, nextItemBg, nextItemIcon);
        }

        /// <summary>
        /// Returns true only when the item, or for bigtype 3 the item its compound row produces,
        /// has higher fighting than what the player wears in the same slot; any bigtype other than
        /// 1 or 3 returns false.
        /// </summary>
        private bool ItemIsBetterAtMyEquipByItemid(int id)
        {
            s_item_info.s_item_info_data itemData = s_item_info.GetDataById(id);
            if (!(itemData.bigtype == 1 || itemData.bigtype == 3))
            {
                return false;
            }
            if (itemData.bigtype == 3)
            {
                int queenId = 0;
                // Takes the queenid of the first compound row whose first frontid entry equals id;
                // with no such row queenId stays 0 and id 0 is looked up.
                for (int q = 1; q <= s_compound_info.GetDataCount(); q++)
                {
                    if (int.Parse(s_compound_info.GetDataById(q).frontid.Split(',')[0]) == id)
                    {
                        queenId = s_compound_info.GetDataById(q).queenid;
                        break;
                    }
                }
                itemData = s_item_info.GetDataById(queenId);
            }
            // Picks the worn item id for the slot; a smalltype outside the six listed slots leaves
            // it 0.
            int itemIconId = 0;
            if (itemData.smalltype == (int)equip.PositionType.WEAPON)
            {
                itemIconId = App.game.localUserData.weapon;
            }
            else if (itemData.smalltype == (int)equip.PositionType.RING)
            {
                itemIconId = App.game.localUserData.ring;
            }
            else if (itemData.smalltype == (int)equip.PositionType.HEAD)
            {
                itemIconId = App.game.localUserData.head;
            }
            else if (itemData.smalltype == (int)equip.PositionType.CHEST)
            {
                itemIconId = App.game.localUserData.chest;
            }
            else if (itemData.smalltype == (int)equip.PositionType.SHOES)
            {
                itemIconId = App.game.localUserData.shoes;
            }
            else if (itemData.smalltype == (int)equip.PositionType.NECKLACE)
            {
                itemIconId = App.game.localUserData.necklace;
            }
            s_item_info.s_item_info_data myItemData = s_item_info.GetDataById(itemIconId);
            // Strictly greater, so equal fighting does not count as better.
            if (myItemData.fighting < itemData.fighting)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Splits the comma-separated icon field of the refine row for (career, slot, level) into a
        /// list; GetEquipRefineData throws if that row is missing.
        /// </summary>
        private List<string> GetEquipPositionDevourIcon(int career, int type, int lv)
        {
            List<string> returnArray = new List<string>();
            string icon = GetEquipRefineData(career, type, lv).icon;
            for (int i = 0; i < icon.Split(',').Length; i++)
            {
                returnArray.Add(icon.Split(',')[i]);
            }
            return returnArray;
        }

        /// <summary>
        /// Returns null when no jinjie row matches career, slot and dangci, else the first matching
        /// row; the same query runs twice, once to count and once to fetch.
        /// </summary>
        private s_equip_jinjie_info.s_equip_jinjie_info_data GetEquipJinjieData(int career, int type, int dangci)
        {
            if(s_equip_jinjie_info.GetDataByQuery(new string[] { "zhiye", "buwei", "dangci" }, new string[] { "==", "==", "==" }, new string[] { career.ToString(), type.ToString(), dangci.ToString() }).Count == 0)
            {
                return null;
            }
            return s_equip_jinjie_info.GetDataByQuery(new string[] { "zhiye", "buwei", "dangci" }, new string[] { "==", "==", "==" }, new string[] { career.ToString(), type.ToString(), dangci.ToString() })[0];
        }
        /// <summary>
        /// There is no empty check here: a missing row makes the [0] index throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private s_equip_refine_info.s_equip_refine_info_data GetEquipRefineData(int career, int type, int lv)
        {
            return s_equip_refine_info.GetDataByQuery(new string[] { "requireCareer", "type", "level" }, new string[] { "==", "==", "==" }, new string[] { career.ToString(), type.ToString(), lv.ToString() })[0];
        }
        /// <summary>
        /// Builds attribute lines from the refine rows for the player's career and slot, taking row
        /// index i as refine level i and skipping row 0. Rows up to level are active; each inactive
        /// row uses one of five places, so all active rows plus at most five inactive ones are
        /// listed. Example: level 2 with rows 1 to 10 lists rows 1 to 7.
        /// </summary>
        private List<EquipmentDevourUIInfo.Attribute> GetDevourAttributeList(int posId, int level)
        {
            List<EquipmentDevourUIInfo.Attribute> returnArray = new List<EquipmentDevourUIInfo.Attribute>();
            List<s_equip_refine_info.s_equip_refine_info_data> refineData = s_equip_refine_info.GetDataByQuery(new string[] { "requireCareer", "type" }, new string[] { "==", "==" }, new string[] { App.game.localUserData.Career.ToString(), posId.ToString() });
            const int MAX_SHOW_NUMB = 5;
            int showNumb = MAX_SHOW_NUMB;
            for (int i = 1; i < refineData.Count; i++)
            {
                if (showNumb <= 0)
                {
                    break;
                }
                EquipmentDevourUIInfo.Attribute item = new EquipmentDevourUIInfo.Attribute();
                item.icon = refineData[i].icon.Split(',')[0];
                item.numb = refineData[i].icon_number;
                if (i <= level)
                {
                    item.isActive = true;
                }
                else
                {
                    item.isActive = false;
                    showNumb--;
                }
                // Active and inactive lines carry the same property name and value and differ only
                // in the [rrggbb]...[-] colour tags around them.
                item.actValue = App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(refineData[i].properties).name) + "[93db70]+" + refineData[i].value.ToString() + "[-]";
                item.unActValue = "[c0c0c0]" + App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(refineData[i].properties).name) + "+" + refineData[i].value.ToString() + "[-]";
                returnArray.Add(item);
            }
            return returnArray;
        }

        /// <summary>
        /// 选中资源物品
        /// </summary>
        /// <param name="id"></param>
        /// <param name="add"></param>
        public void DevourSelectResItem(int id, bool add)
        {
            // id indexes resItemList, whose order matches the panel's resource items.
            EquipInfo equipInfo = roleEquipInfoList[devourCurTag];
            s_item_info.s_item_info_data itemData = s_item_info.GetDataById(equipInfo.itemId);
            // Current dangci's jinjie exp, read without a null check, so that row must exist.
            int maxExp = GetEquipJinjieData(App.game.localUserData.Career, itemData.smalltype, itemData.dangci).exp;
            int addExp = 0;
            s_equip_jinjie_info.s_equip_jinjie_info_data jinjieData = GetEquipJinjieData(App.game.localUserData.Career, itemData.smalltype, itemData.dangci + 1);
            if (jinjieData == null)
            {
                jinjieData = GetEquipJinjieData(App.game.localUserData.Career, itemData.smalltype, itemData.dangci);
            }
            int nextJinjieItemId = jinjieData.id_jinjie;
            if (add)
            {
                // Adding stops at the owned count, at the 999999 top exp, or once 6 units are
                // selected across all materials; the last two cases show a tip.
                if (resItemList[id].selectNumb >= resItemList[id].numb)
                {
                    return;
                }
                if (maxExp == 999999)
                {
                    ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700575));
                    return;
                }
                if (jinjieEquipNum >= 6)
                {
                    ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700574));
                    return;
                }
                // Each selected unit adds its item's upgradeexp once. addExp is only this single
                // step, passed to the bar, and stays 0 when removing.
                devourAddExp += s_item_info.GetDataById(resItemList[id].itemId).upgradeexp;
                jinjieEquipNum++;
                addExp = s_item_info.GetDataById(resItemList[id].itemId).upgradeexp;
                resItemList[id].selectNumb++;
            }
            else
            {
                if (resItemList[id].selectNumb <= 0)
                {
                    return;
                }
                devourAddExp -= s_item_info.GetDataById(resItemList[id].itemId).upgradeexp;
                jinjieEquipNum--;
                resItemList[id].selectNumb--;
            }
            // Text and slider are built here with the starting maxExp, before the loop below
            // reassigns it. Example: jinjieExp 40 plus 100 selected over maxExp 120 shows
            // "140/120", and the slider of about 1.17 is clamped to 1 below.
            string exp = (roleEquipInfoList[devourCurTag].jinjieExp + devourAddExp).ToString() + "/" + maxExp.ToString();
            float slider = (roleEquipInfoList[devourCurTag].jinjieExp + devourAddExp) / (float)maxExp;

            int tempDengji = itemData.dangci;
            int tempAllExp = maxExp;
            bool tempIsHighest = false;
            // Walks dangci upward while the total exp passes the running sum of thresholds, to
            // find which item the selection would advance into. Example: threshold 100 at dangci
            // 3, total 250, dangci 4 and 5 thresholds 100 and 150: the sum goes to 200, then 350,
            // and the preview ends on dangci 5's id_jinjie. It stops early once no row exists past
            // the reached dangci.
            while (roleEquipInfoList[devourCurTag].jinjieExp + devourAddExp > tempAllExp && !tempIsHighest)
            {
                tempDengji++;
                s_equip_jinjie_info.s_equip_jinjie_info_data tempJinjieData = GetEquipJinjieData(App.game.localUserData.Career, itemData.smalltype, tempDengji + 1);
                if (tempJinjieData == null)
                {
                    tempIsHighest = true;
                    tempJinjieData = GetEquipJinjieData(App.game.localUserData.Career, itemData.smalltype, tempDengji);
                }
                nextJinjieItemId = GetEquipJinjieData(App.game.localUserData.Career, itemData.smalltype, tempDengji).id_jinjie;
                maxExp = GetEquipJinjieData(App.game.localUserData.Career, itemData.smalltype, tempDengji).exp;
                tempAllExp += maxExp;
            }

            if (slider > 1)
            {
                slider = 1;
            }
            s_item_info.s_item_info_data nextItemData = s_item_info.GetDataById(nextJinjieItemId);
            string nextItemIcon = nextItemData.icon;
            string nextItemName = App.game.multiLangMgr.GetText(nextItemData.name);
            string nextItemBg = CommonTools.GetPackageQualityBg(nextItemData.id, 5);
            EquipmentDevour.Instance.ShowNextEquipInfo(nextItemName, nextItemIcon, nextItemBg);
            // Gold cost is devourAddExp times the float in config equip_item_upgrade_gold,
            // truncated to int, the same formula ClickDevourButton checks. Example: 50 exp at 2.5
            // gives 125.
            EquipmentDevour.Instance.SetBaseBarChange(slider, (int)(devourAddExp * float.Parse(SysDef.GetConfig("equip_item_upgrade_gold"))), exp, addExp);
            // Shows remaining/owned for the touched material and marks it selected while any unit
            // of it is picked.
            EquipmentDevour.Instance.SetResItemState(id, (resItemList[id].numb - resItemList[id].selectNumb).ToString() + "/" + resItemList[id].numb.ToString(), resItemList[id].selectNumb > 0);
        }

        public void ClickDevourButton()
        {
            // The gold check runs before anything else; an unaffordable selection opens the buy
            // tips and sends nothing.
            if ((int)(devourAddExp * float.Parse(SysDef.GetConfig("equip_item_upgrade_gold"))) > (int)App.game.localUserData.Coin)
            {
                CommonBuyFrame.ShowTips(App.game.multiLangMgr.GetText(21000257), App.game.multiLangMgr.GetText(21000268), "gold");
                return;
            }
            EquipInfo equipInfo = roleEquipInfoList[devourCurTag];
            s_item_info.s_item_info_data itemData = s_item_info.GetDataById(equipInfo.itemId);
            // Nothing is sent while the selection adds no exp.
            if (devourAddExp <= 0)
            {
                return;
            }
            int pos = s_item_info.GetDataById(roleEquipInfoList[devourCurTag].itemId).smalltype;
            List<equip.Advanced.ItemInfo> itemInfoList = new List<equip.Advanced.ItemInfo>();
            // Each material with at least one unit picked becomes one item id and count pair; the
            // slot sent is the working equipment's smalltype.
            for (int i = 0; i < resItemList.Count; i++)
            {
                if (resItemList[i].selectNumb > 0)
                {
                    equip.Advanced.ItemInfo tempItem = new equip.Advanced.ItemInfo();
                    tempItem.item_id = resItemList[i].itemId;
                    tempItem.item_number = resItemList[i].selectNumb;
                    itemInfoList.Add(tempItem);
                }
            }
            MsgEquipment.SendJinjie(pos, itemInfoList);
        }

        public void RefineUpdate(int exp, int level)
        {
            // Applies a refine result to the working equipment. The material list is rebuilt
            // first, which drops every selection.
            EquipInfo equipInfo = roleEquipInfoList[devourCurTag];
            s_item_info.s_item_info_data itemData = s_item_info.GetDataById(equipInfo.itemId);
            ShowDevourResItem();
            // Compared before the new values are stored, so the old devourLv decides between the
            // level-up and exp-only paths.
            if (roleEquipInfoList[devourCurTag].devourLv < level)
            {
                List<string> devourNameList = new List<string>();
                string icon = GetEquipRefineData(App.game.localUserData.Career, itemData.smalltype, level).icon;
                for (int i = 0; i < icon.Split(',').Length; i++)
                {
                    devourNameList.Add(icon.Split(',')[i]);
                }
                // Level-up: the tag's icons are replaced from the new level's refine row, the
                // values stored, the tab reselected (which resets the counters) and the new
                // level's property bonus shown as a tip.
                EquipmentDevour.Instance.UpdateTagState(devourCurTag, devourNameList);
                roleEquipInfoList[devourCurTag].devourLv = level;
                roleEquipInfoList[devourCurTag].devourExp = exp;
                ShowDevourSelectEquip(devourCurTag);
                string proName = App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(GetEquipRefineData(App.game.localUserData.Career, itemData.smalltype, level).properties).name);
                int proNumb = GetEquipRefineData(App.game.localUserData.Career, itemData.smalltype, level).value;
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700602, new string[] { proName + "+" + proNumb.ToString()}));
            }
            else
            {
                roleEquipInfoList[devourCurTag].devourLv = level;
                roleEquipInfoList[devourCurTag].devourExp = exp;
                // equipInfo is the same list entry, so devourLv here is the level just stored; the
                // bar measures devourExp against that level's refine exp.
                int maxExp = GetEquipRefineData(App.game.localUserData.Career, itemData.smalltype, equipInfo.devourLv).exp;
                float slider = roleEquipInfoList[devourCurTag].devourExp / (float)maxExp;
                if (slider > 1)
                {
                    slider = 1;
                }
                string exp2 = roleEquipInfoList[devourCurTag].devourExp.ToString() + "/" + maxExp.ToString();
                EquipmentDevour.Instance.SetBaseBarChangeOver(slider, exp2);
                // Uses devourAddExp before it is zeroed below.
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700602, new string[] { App.game.multiLangMgr.GetText(700603) + "+" + devourAddExp.ToString()}));
                jinjieEquipNum = 0;
            }
            // Cleared on both paths; on the level-up path ShowDevourSelectEquip has already done
            // it.
            devourAddExp = 0;
            
        }

        public void JinjieUpdate(int pos, int itemid, int exp)
        {
            // Checked before itemId is replaced, so it compares the new item's quality with the
            // old one and shows a tip when it rose.
            if (s_item_info.GetDataById(itemid).quality > s_item_info.GetDataById(roleEquipInfoList[devourCurTag].itemId).quality)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(11113));
            }
            // The working equipment becomes itemid with jinjieExp exp; materials are then rebuilt,
            // the tab reselected and the tag redrawn with the new item's slot name, frame and
            // icon.
            EquipInfo equipInfo = roleEquipInfoList[devourCurTag];
            equipInfo.itemId = itemid;
            equipInfo.jinjieExp = exp;
            s_item_info.s_item_info_data itemData = s_item_info.GetDataById(equipInfo.itemId);
            ShowDevourResItem();
            roleEquipInfoList[devourCurTag].itemId = itemid;
            roleEquipInfoList[devourCurTag].jinjieExp = exp;
            ShowDevourSelectEquip(devourCurTag);
            EquipmentDevour.Instance.tagList[devourCurTag].SetBase(CommonTools.GetEquipPositionName(itemData.bigtype, itemData.smalltype), CommonTools.GetPackageQualityBg(itemData.id, 5), itemData.icon, devourCurTag);
            devourAddExp = 0;
        }

        #region 宝石相关
        /// <summary>
        /// Both handlers are static and read the static strengthening table, so they need no
        /// EquipMgr instance.
        /// </summary>
        public static void RegisterGUIEvent()
        {
            App.game.guiMgr.RegisterReceiver(CreateEquipMainIcon);
            App.game.guiMgr.RegisterCloseFrameListener(CloseAnyOneFrame);
        }

        /// <summary>
        /// 检测可强化的装备
        /// </summary>
        /// <param name="eventName"></param>
        /// <param name="message"></param>
        static void CreateEquipMainIcon(string eventName, string message)
        {
            // Reacts only to event MainCityFunc_NewIcon with message equip; other events are
            // ignored.
            if (eventName.CompareTo("MainCityFunc_NewIcon") == 0)
            {
                if (message.CompareTo("equip") == 0)
                {
                    HaveCanStrengthEquip();
                }
            }
        }

        /// <summary>
        /// 初始化装备强化状态
        /// </summary>
        /// <param name="dataMsg"></param>
        public static void InitRoleEquipStrength(equip.FindRoleEquipResponse dataMsg)
        {
            // One entry per slot: an existing entry is reused, so repeated calls update it in
            // place.
            for (int i = 0; i < dataMsg.list.Count; i++)
            {
                EquipStrength itemStrength = new EquipStrength();
                int postion = s_item_info.GetDataById(dataMsg.list[i].item_id).smalltype;
                if (roleEquipStrengthDic.ContainsKey(postion))
                {
                    itemStrength = roleEquipStrengthDic[postion];
                }
                else
                {
                    roleEquipStrengthDic.Add(postion, itemStrength);
                }
                itemStrength.postion = postion;
                itemStrength.level = dataMsg.list[i].power_lv;
                // The cost row is the strengthen row for power_lv + 1 with the item's bigtype and
                // slot; [0] throws if the table has no such row.
                s_equip_strengthen_info.s_equip_strengthen_info_data strengthLevelData = s_equip_strengthen_info.GetDataByQuery(new string[] { "level", "bigType", "smallType" }, new string[] { "==", "==", "==" }, new string[] { (itemStrength.level + 1).ToString(), s_item_info.GetDataById(dataMsg.list[i].item_id).bigtype.ToString(), itemStrength.postion.ToString() })[0];
                itemStrength.costGold = strengthLevelData.gold;
                itemStrength.costItemId = strengthLevelData.item;
                itemStrength.costItemNum = strengthLevelData.itemquantity;
                itemStrength.canStrength = roleEquipCanStrength(itemStrength);
            }
        }

        /// <summary>
        /// 更新装备强化信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="level"></param>
        public void ChangeRoleEquipStrengthLevelByItemId(int id, int level)
        {
            // The slot must already have an entry in roleEquipStrengthDic, or the indexer throws
            // KeyNotFoundException. Unlike InitRoleEquipStrength, bigType in the query is fixed at
            // "1".
            int postion = s_item_info.GetDataById(id).smalltype;
            roleEquipStrengthDic[postion].level = level;
            s_equip_strengthen_info.s_equip_strengthen_info_data strengthLevelData = s_equip_strengthen_info.GetDataByQuery(new string[] { "level", "bigType", "smallType" }, new string[] { "==", "==", "==" }, new string[] { (level + 1).ToString(), "1", postion.ToString() })[0];
            roleEquipStrengthDic[postion].costGold = strengthLevelData.gold;
            roleEquipStrengthDic[postion].costItemId = strengthLevelData.item;
            roleEquipStrengthDic[postion].costItemNum = strengthLevelData.itemquantity;
            // Every slot is recomputed, since each entry checks the player's current level, gold
            // and bag; this must precede UpdateEquipStrengthTag, which reads canStrength.
            UpdateRoleEquipStrength();
            UpdateEquipStrengthTag();
        }

        /// <summary>
        /// 更新英雄装备强化信息
        /// </summary>
        void UpdateRoleEquipStrength()
        {
            foreach (EquipStrength item in roleEquipStrengthDic.Values)
            {
                item.canStrength = roleEquipCanStrength(item);
            }
        }

        /// <summary>
        /// 判断是否有可强化的装备
        /// </summary>
        /// <returns></returns>
        public static bool HaveCanStrengthEquip()
        {
            // Recomputes entries up to the first true one, sets the equip menu count to 1 and
            // returns; entries after it keep their previous canStrength. With no true entry,
            // including an empty table, the count is set to 0.
            foreach (EquipStrength item in roleEquipStrengthDic.Values)
            {
                item.canStrength = roleEquipCanStrength(item);
                if (item.canStrength)
                {
                    App.game.localUserData.menuMgr.SetMenuInfoNum("equip", 1);
                    return true;
                }
            }
            App.game.localUserData.menuMgr.SetMenuInfoNum("equip", 0);
            return false;
        }

        /// <summary>
        /// 获取装备可强化状态
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private static bool roleEquipCanStrength(EquipStrength item)
        {
            // Player level must be strictly above the strength level: level 20 with strength level
            // 20 gives false, while 21 passes on to the gold and item checks.
            if (App.game.localUserData.Level <= item.level)
            {
                return false;
            }
            if (App.game.localUserData.Coin < item.costGold)
            {
                return false;
            }
            if (BagMgr.Instance.GetItemNumById(item.costItemId) < item.costItemNum)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 关闭界面刷新create
        /// </summary>
        /// <param name="frameId"></param>
        private static void CloseAnyOneFrame(string frameId)
        {
            // Runs on every frame close but only recomputes while MainCityFuncFrame exists.
            if (MainCityFuncFrame.Instance != null)
            {
                HaveCanStrengthEquip();
            }
        }

        /// <summary>
        /// 更新装备强化指示器
        /// </summary>
        public void UpdateEquipStrengthTag()
        {
            // roleEquipInfoList[i] drives EquipmentItemsList[i], and each equipment's slot needs
            // an entry in roleEquipStrengthDic. Scale one shows the marker and scale zero hides
            // it.
            for (int i = 0; i < roleEquipInfoList.Count; i++)
            {
                int postion = s_item_info.GetDataById(roleEquipInfoList[i].itemId).smalltype;
                if (roleEquipStrengthDic[postion].canStrength)
                {
                    EquipmentItems.Instance.EquipmentItemsList[i].tipTra.localScale = Vector3.one;
                }
                else
                {
                    EquipmentItems.Instance.EquipmentItemsList[i].tipTra.localScale = Vector3.zero;
                }
            }
            UpdateEquipStrengthButton();
        }

        /// <summary>
        /// 更新装备强化信息
        /// </summary>
        public void UpdateEquipStrengthButton()
        {
            // Uses the hero equipment at EquipmentFrame's current click index.
            int postion = s_item_info.GetDataById(roleEquipInfoList[EquipmentFrame.Instance.MCurClickIndex].itemId).smalltype;
            if (roleEquipStrengthDic[postion].canStrength)
            {
                Equipment.Instance.strength.tipTra.localScale = Vector3.one;
            }
            else
            {
                Equipment.Instance.strength.tipTra.localScale = Vector3.zero;
            }
        }

        public void UpdateRoleEquipJewelStrengthState()
        {
            // ClearDiamonds must come first because FillDiamondsEquipInfo appends.
            ClearDiamonds();
            FillDiamondsEquipInfo();
            for (int i = 0; i < roleEquipInfoList.Count; i++)
            {
                // EquipJewelItemsList[i] must exist for every hero equipment index.
                roleEquipInfoList[i].jewelStrength = roleEquipJewelCanStrength(roleEquipInfoList[i]);
                EquipJewelItem item = EquipJewelItems.Instance.EquipJewelItemsList[i];
                item.SetTip(roleEquipInfoList[i].jewelStrength);
            }
        }

        /// <summary>
        /// 获取英雄装备宝石镶嵌状态
        /// </summary>
        /// <param name="equip"></param>
        /// <returns></returns>
        bool roleEquipJewelCanStrength(EquipInfo equip)
        {
            // Returns true when any socket could be improved from the bag. Socket i accepts
            // diamonds whose smalltype equals entry i of GemstoneType, and counts only once its
            // open_level is above 0 and at most the player's level. Only diamond groups of type 2
            // are searched.
            s_item_info.s_item_info_data equipData = s_item_info.GetDataById(equip.itemId);
            for (int i = 0; i < equipData.GemstoneType.Split(',').Length; i++)
            {
                int gemstoneId = int.Parse(equipData.GemstoneType.Split(',')[i]);
                bool hadJewel = false;
                int jewelId = 0;
                // Finds the diamond set in socket i; if several list that socket, the first wins.
                for (int j = 0; j < equip.jewelList.Count; j++)
                {
                    if (equip.jewelList[j].pos == i)
                    {
                        hadJewel = true;
                        jewelId = equip.jewelList[j].itemId;
                        break;
                    }
                }
                
                if (hadJewel)
                {
                    for (int j = 0; j < diamondsInfoList.Count; j++)
                    {
                        if (diamondsInfoList[j].type == 2)
                        {
                            for (int k = 0; k < diamondsInfoList[j].diamondList.Count; k++)
                            {
                                if (s_item_info.GetDataById(diamondsInfoList[j].diamondList[k].itemId).smalltype == gemstoneId)
                                {
                                    // Open-level rows are the item's slot type's, one per socket.
                                    List<s_equip_baoshi_info.s_equip_baoshi_info_data> openPosData = s_equip_baoshi_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { equipData.smalltype.ToString() });
                                    if (openPosData.Count > i)
                                    {
                                        if (openPosData[i].open_level > 0 && openPosData[i].open_level <= App.game.localUserData.Level)
                                        {
                                            // A bag diamond of the socket's kind with higher
                                            // fighting than the one set is an improvement.
                                            if (s_item_info.GetDataById(diamondsInfoList[j].diamondList[k].itemId).fighting > s_item_info.GetDataById(jewelId).fighting)
                                            {
                                                return true;
                                            }
                                            // Otherwise holding at least 3 of the set diamond also
                                            // counts, once the player's level reaches the number
                                            // in config row 30005.
                                            if (BagMgr.Instance.GetItemNumById(jewelId) >= 3 && int.Parse(s_config_info.GetDataById(30005).number) <= App.game.localUserData.Level)
                                            {
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Empty socket: any owned diamond of the matching kind is enough once the
                    // socket is open.
                    for (int j = 0; j < diamondsInfoList.Count; j++)
                    {
                        if (diamondsInfoList[j].type == 2)
                        {
                            for (int k = 0; k < diamondsInfoList[j].diamondList.Count; k++)
                            {
                                if (s_item_info.GetDataById(diamondsInfoList[j].diamondList[k].itemId).smalltype == gemstoneId)
                                {
                                    List<s_equip_baoshi_info.s_equip_baoshi_info_data> openPosData = s_equip_baoshi_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { equipData.smalltype.ToString() });
                                    if (openPosData.Count > i)
                                    {
                                        if (openPosData[i].open_level > 0 && openPosData[i].open_level <= App.game.localUserData.Level)
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        #endregion

    }
}
