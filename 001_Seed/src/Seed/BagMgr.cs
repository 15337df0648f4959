/*
 * Keeps the player's bag as an in-memory list of BagInfo entries behind a lazily created
 * singleton, and derives equipment suggestions from that list. AddItem is the main write path. It
 * changes or appends an entry, fills new entries from the s_item_info table, and then tells the
 * registered UpdateItemFun listeners (except for a few source codes) and the taskItemAction hook
 * the new total. Read helpers look entries up by index or id, and SortItem orders the list with
 * nested comparers that read the bag through the singleton field. CompareRoleEquip rebuilds a
 * per-slot map of bag equipment that beats what the local user wears. CompareRoleEquipById merges
 * one item into that map, and UpdateEquip writes a chosen piece back into the user's slot fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using DG.Tweening;
using UObject = UnityEngine.Object;
namespace Seed
{
    /// <summary>
    /// A plain class rather than a Unity component, so its state lives as long as the static
    /// instance. Clear empties the bag but leaves the suggestion map, the flag and the listeners as
    /// they are.
    /// </summary>
    public class BagMgr
    {

        /// <summary>
        /// Listener signature for bag changes: item id, the entry's total after the change, the
        /// signed amount just applied, and the hide flag AddItem settled on. AddItem always passes
        /// the last argument explicitly.
        /// </summary>
        public delegate void UpdateItemFun(int itemId, int num, int addNum, bool bHide = false);
        public delegate void UpdateEquieTipEvent();
        /// <summary>
        /// Raised after the suggestion map is rebuilt or merged, and only while
        /// MainCityFuncFrame.Instance is non-null.
        /// </summary>
        public UpdateEquieTipEvent updateEquieTipEventCallBack;
        /// <summary>
        /// Kept free of duplicates by RegisterUpdateItem; AddItem calls the entries by index in
        /// registration order.
        /// </summary>
        public List<UpdateItemFun> updateItemFunList = new List<UpdateItemFun>();
        
        /// <summary>
        /// Shared by every SortItem call; it fills its guide id list from config only while that
        /// list is empty, so the ids read the first time stay in use.
        /// </summary>
        private ItemCompare itemCompare = new ItemCompare();
        /// <summary>
        /// Applied only to the leading block of at most six entries after the main sort.
        /// </summary>
        private EquipCompare equipCompare = new EquipCompare();
        /// <summary>
        /// Used only by SortCompareEquip.
        /// </summary>
        private ItemQualityCompare itemQualityCompare = new ItemQualityCompare();
        /// <summary>
        /// Suggestion map keyed by equipment slot (smalltype 1 to 6). Each value is a reference to
        /// a bag entry judged stronger than what the user wears in that slot.
        /// </summary>
        Dictionary<int, BagInfo> roleEquip = new Dictionary<int, BagInfo>();
        /// <summary>
        /// The bag itself, holding BagInfo objects; every access casts, so an object of any other
        /// type placed here would throw on the next lookup or sort.
        /// </summary>
        ArrayList bagInfoList = new ArrayList();

        public BagMgr()
        {
        }

        /// <summary>
        /// The nested comparers read this field directly, so even a BagMgr made through the public
        /// constructor sorts against the singleton's bag.
        /// </summary>
        static BagMgr instance = null;

        /// <summary>
        /// Created on the first access and reused afterwards.
        /// </summary>
        public static BagMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new BagMgr();
                }
                return instance;
            }
        }

        /// <summary>
        /// 注册增加物品事件
        /// </summary>
        /// <param name="updateFun"></param>
        public void RegisterUpdateItem(UpdateItemFun updateFun)
        {
            // Delegate equality matches the same method on the same target, so registering an
            // identical handler twice is logged and ignored.
            for (int i = 0; i < updateItemFunList.Count; i++)
            {
                if (updateItemFunList[i] == updateFun)
                {
                    Debuger.Log("system has contained UpdateItemFun");
                    return;
                }
            }
            // New listeners go last and are therefore called after all earlier ones.
            updateItemFunList.Add(updateFun);
        }

        public void UnRegisterUpdateItem(UpdateItemFun updateFun)
        {
            // Removes only the first match; because registration refuses duplicates, there is at
            // most one.
            for (int i = 0; i < updateItemFunList.Count; i++)
            {
                if (updateItemFunList[i] == updateFun)
                {
                    updateItemFunList.RemoveAt(i);
                    return;
                }
            }
            Debuger.Log("system has not contained UpdateItemFun");
        }

        /// <summary>
        /// Gate for UpdateEquip, which does nothing while this is false; ClearEquipTip sets it back
        /// to false.
        /// </summary>
        public bool bEquipTip = false;

        /// <summary>
        /// Optional hook for task tracking. After each AddItem it receives a one-entry map from
        /// item id to that entry's new total.
        /// </summary>
        public Action<Dictionary<int, int>> taskItemAction = null;
        /// <summary>
        /// 增加物品
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="itemNum"></param>
        public void AddItem(int itemId, int itemNum, bool bHide = false, int from = 0, int isUsing = 0)
        {
            // Applies a signed change to an item. A negative amount is reported to
            // PlatformStatistics before anything else happens.
            if (itemNum < 0)
            {
                PlatformStatistics.UseItem(itemId.ToString(), itemNum.ToString());
            }
            // While any of the named frames is open the change is forced to hidden. The two
            // treasure frames only count when the Shop frame is not open at the same time.
            if (((App.game.guiMgr.getFrame("OpenTreasure") != null || App.game.guiMgr.getFrame("PetOpenTreasure") != null)&& App.game.guiMgr.getFrame("Shop")==null)|| (App.game.guiMgr.getFrame("Equipment") != null|| App.game.guiMgr.getFrame("Sweet") != null))
            {
                bHide = true;
            }
            // Only visible gains can register the obtain tips; losses, zero changes and hidden
            // changes never do.
            if (itemNum > 0 && bHide == false)
            {
                Debuger.LogError(from);

                // These source codes skip the tip registration. The listener calls further down
                // skip the first four of them but not the last.
                if (from != 30400 && from != 41200 && from != 110602 && from != 110601 && from!=110900)//enum FROM_TYPE_E
                {

                    // Called with no arguments, so it does not depend on the item or the amount.
                    ObtainTipsFrame .RetisterItems();
                }
            }
            // 如果cache中已经存在物品，则替换为已经存在的物品
            Dictionary<int, int> temDic = new Dictionary<int, int>();
            // i and length are declared outside the loop so the code after it can tell whether a
            // match was found. i stays below length only when the loop broke on a match.
            int i = 0;
            int length = bagInfoList.Count;
            for (; i < length; i++)
            {
                // Matching happens only for non-worn additions. With isUsing set, the loop runs to
                // the end without changing anything, so a worn piece always gets a fresh entry
                // even if its id is already in the bag.
                if (isUsing == 0)
                {
                    // Only the first entry with this id is updated. Example: the bag holds id 1001
                    // with 3, and AddItem(1001, -3) runs. The total drops to 0, listeners get
                    // (1001, 0, -3, bHide), and the entry is removed.
                    if (((BagInfo)bagInfoList[i]).itemId == itemId)
                    {
                        ((BagInfo)bagInfoList[i]).itemNum += itemNum;
                        // The same four source codes that skip notification for an existing entry
                        // also skip it for a new entry below.
                        if (from != 30400 && from != 41200 && from != 110602 && from != 110601)
                        {
                            for (int j = 0; j < updateItemFunList.Count; j++)
                            {
                                // Listeners see the total after the change together with the delta
                                // that produced it.
                                updateItemFunList[j](itemId, ((BagInfo)bagInfoList[i]).itemNum, itemNum, bHide);
                            }
                        }
                        if (taskItemAction != null)
                        {
                            // The map is cleared before use so the hook always gets exactly one
                            // pair.
                            temDic.Clear();
                            temDic.Add(itemId, ((BagInfo)bagInfoList[i]).itemNum);
                            taskItemAction(temDic);
                        }
                        // Any change to a pet-soul entry, gain or loss, resets the menu's pet
                        // counter to 0.
                        if (((BagInfo)bagInfoList[i]).bigtype == (int)ItemBigTypeE.PetSoul)//新增精灵
                        {
                            App.game.localUserData.menuMgr.SetMenuInfoNum("pet", 0);
                        }
                        // An entry whose total falls to zero or below leaves the list. The break
                        // that follows keeps i below length, so no new entry is created for the
                        // same call.
                        if (((BagInfo)bagInfoList[i]).itemNum <= 0)
                        {
                            bagInfoList.RemoveAt(i);
                        }

                        // 退出
                        break;
                    }
                }
            }

            // 如果cache中不存在目前查询的物品，则添加到cache
            if (i == length)
            {
                // Reached when no entry matched, and always reached when isUsing is nonzero.
                BagInfo info = new BagInfo();
                info.itemId = itemId;
                info.itemNum = itemNum;
                // Type, slot, fight, devour exp and quality come from the item table row for this
                // id.
                s_item_info.s_item_info_data data = s_item_info.GetDataById(itemId);
                // When the table has no row for the id, the entry is never added to the bag, yet
                // listeners and the task hook below are still told about it.
                if (data != null)
                {
                    info.bigtype = data.bigtype;
                    info.smalltype = data.smalltype;
                    info.fight = data.fighting;
                    info.devourExp = data.upgradeexp;
                    info.quality = data.quality;
                    // The comparers treat only the value 1 as worn, so the isUsing passed in
                    // decides whether ItemCompare moves this entry to the front.
                    info.usingequip = isUsing;
                    bagInfoList.Add(info);
                    if (data.bigtype == (int)ItemBigTypeE.PetSoul)//新增精灵
                    {
                        App.game.localUserData.menuMgr.SetMenuInfoNum("pet", 0);
                    }
                }
                if (from != 30400 && from != 41200 && from != 110602 && from != 110601)
                {
                    for (int j = 0; j < updateItemFunList.Count; j++)
                    {
                        // For a new entry the total and the delta are both itemNum. For example, a
                        // first gain of 5 reports (id, 5, 5, bHide).
                        updateItemFunList[j](itemId, itemNum, itemNum, bHide);
                    }
                }
                // Runs even when the source code suppressed the listener calls above.
                if (taskItemAction != null)
                {
                    temDic.Clear();
                    temDic.Add(itemId, itemNum);
                    taskItemAction(temDic);
                }
            }
        }

        /// <summary>
        /// 获取Item列表的总数
        /// </summary>
        /// <returns></returns>
        public int GetItemsCount()
        {
            // Counts entries, not items: each stack and each separately added worn piece counts
            // once.
            return bagInfoList.Count;
        }

        /// <summary>
        /// 通过下标获取物品信息
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public BagInfo GetItemByIndex(int index)
        {
            // Indexes at or past the end give null instead of throwing.
            if (index >= bagInfoList.Count)
            {
                return null;
            }
            return bagInfoList[index] as BagInfo;
        }

        /// <summary>
        /// 通过物品Id获取该物品
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public BagInfo GetItemById(int itemId)
        {
            // Returns the first entry with this id. Worn pieces get their own entries, so an id
            // can appear twice, and which entry is returned depends on the current order. After
            // SortItem, worn pieces come first.
            for (int i = bagInfoList.Count, j = 0; j < i; j++)
            {
                if (itemId == ((BagInfo)bagInfoList[j]).itemId)
                {
                    return (BagInfo)bagInfoList[j];
                }
            }
            // Null means no entry has this id.
            return null;
        }

        /// <summary>
        /// 移除一个物品
        /// </summary>
        /// <param name="itemId"></param>
        public void RemoveItemByID(int itemId,int itemNum)
        {
            for (int i = 0; i < bagInfoList.Count; i++)
            {
                // An entry matches only when both its id and its current count equal the
                // arguments. The first such entry is handled and the search stops.
                if (itemId == ((BagInfo)bagInfoList[i]).itemId&&itemNum== ((BagInfo)bagInfoList[i]).itemNum)
                {
                    BagInfo bg = (BagInfo)bagInfoList[i];
                    if (bg.itemNum > itemNum)
                    {
                        bg.itemNum -= itemNum;
                    }
                    else
                    {
                        bagInfoList.RemoveAt(i);
                    }
                    return;
                }
            }
        }

        public void RemoveEquipItemByID(int itemId, int itemNum)
        {
            for (int i = 0; i < bagInfoList.Count; i++)
            {
                // Only worn entries (usingequip 1) with this id are considered, and the loop keeps
                // going after a match instead of returning.
                if (itemId == ((BagInfo)bagInfoList[i]).itemId && ((BagInfo)bagInfoList[i]).usingequip == 1)
                {
                    BagInfo bg = (BagInfo)bagInfoList[i];
                    if (bg.itemNum > 1)
                    {
                        bg.itemNum -= itemNum;
                    }
                    else
                    {
                        bagInfoList.RemoveAt(i);
                    }
                }
            }
        }
        /// <summary>
        /// 清除背包
        /// </summary>
        public void Clear()
        {
            // Empties only the bag. The slot suggestion map, bEquipTip and the listener list keep
            // their state.
            bagInfoList.Clear();
        }

        /// <summary>
        /// 通过id获取物品数目
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public int GetItemNumById(int itemId)
        {
            // Reads the first entry with this id, so for an id held both worn and unworn only one
            // of the counts is returned. Absent ids give 0.
            for (int i = bagInfoList.Count, j = 0; j < i; j++)
            {
                if (itemId == ((BagInfo)bagInfoList[j]).itemId)
                {
                    return ((BagInfo)bagInfoList[j]).itemNum;
                }
            }
            return 0;
        }


        /// <summary>
        /// 获取Index
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public int GetIndexById(int itemId)
        {
            // Returns 0 both for an id at index 0 and for an id that is not in the bag.
            for (int i = bagInfoList.Count, j = 0; j < i; j++)
            {
                if (itemId == ((BagInfo)bagInfoList[j]).itemId)
                {
                    return j;
                }
            }
            return 0;
        }

        public int GetItemIDByIndex(int index)
        {
            // Past-the-end indexes give -1 instead of an id.
            if (index >= bagInfoList.Count)
            {
                return -1;
            }
            return (bagInfoList[index] as BagInfo).itemId;
        }

        /// <summary>
        /// Past-the-end indexes give -1 instead of a count.
        /// </summary>
        public int GetItemNumByIndex(int index)
        {
            if (index >= bagInfoList.Count)
            {
                return -1;
            }
            return (bagInfoList[index] as BagInfo).itemNum;
        }

        /// <summary>
        /// 对当前物品进行排序
        /// </summary>
        /// <returns></returns>
        public void SortItem(bool isBag=true)
        {
            // Full sort with ItemCompare. Worn pieces come first, then configured guide items,
            // then entries by type, slot and id.
            bagInfoList.Sort(0,bagInfoList.Count, this.itemCompare);
            // Passing false keeps the ItemCompare order for the front block as well.
            if (isBag)
            {
                // itemCompare puts worn pieces first, so the first six entries are reordered by
                // slot type 1 to 6. When the bag holds fewer than six entries, only those present
                // are sorted.
                bagInfoList.Sort(0, Math.Min(6, bagInfoList.Count), this.equipCompare);
            }
        }

        #region//装备TIP
        //装备tip比较
        public void CompareRoleEquip()
        {
            // The config value is read as a minimum player level. Convert.ToInt32 throws if the
            // text is not numeric and gives 0 for null.
            string configValue = SysDef.GetConfig("guide_quick_wear");

            int min_level = System.Convert.ToInt32(configValue);
            if (min_level > App.game.localUserData.Level)
            {
                return;
            }


            // The map is rebuilt from scratch, so suggestions for pieces no longer in the bag
            // disappear.
            roleEquip.Clear();
            // Only equipment (bigtype 1) in slots 1 to 6 is considered. Each slot follows the same
            // rules against a different worn field: weapon, ring, head, chest, shoes, necklace.
            for (int i = 0; i < bagInfoList.Count; i++)
            {
                BagInfo info = (BagInfo)bagInfoList[i];
                if (info.bigtype == 1)//装备
                {
                    s_item_info.s_item_info_data roleData = null;
                    if (info.smalltype == 1)//武器
                    {
                        // The first candidate for a slot must beat the worn piece's fighting value
                        // and meet the level and career requirements from its item table row.
                        if (!roleEquip.ContainsKey(info.smalltype))
                        {
                            s_item_info.s_item_info_data temRoleData = s_item_info.GetDataById(App.game.localUserData.weapon);
                            roleData = s_item_info.GetDataById(info.itemId);
                            // Worked example: the worn weapon has fighting 100, and the bag holds
                            // weapons of fight 90, 120 and 150 in that order. 90 is rejected, 120
                            // becomes the candidate, and 150 replaces it through the branch below,
                            // so slot 1 ends with the 150 piece.
                            if (info.fight > temRoleData.fighting && roleData.requireLevel <= App.game.localUserData.Level && roleData.requireCareer == App.game.localUserData.Career)
                            {
                                roleEquip[info.smalltype] = info;
                            }
                        }
                        else
                        {
                            // Later candidates are measured against the current candidate, which
                            // already beats the worn piece, so the worn item is not looked up
                            // again.
                            BagInfo temInfo = roleEquip[info.smalltype];
                            // A second entry with the same id as the candidate, such as a
                            // separately added worn copy, is skipped.
                            if (temInfo.itemId == info.itemId)
                            {
                                continue;
                            }
                            s_item_info.s_item_info_data tempData = s_item_info.GetDataById(info.itemId);
                            // A strictly greater fight is required, so among pieces with equal
                            // fight the first one in bag order stays.
                            if (temInfo.fight < info.fight && tempData.requireLevel <= App.game.localUserData.Level && tempData.requireCareer == App.game.localUserData.Career)
                            {
                                roleEquip[info.smalltype] = info;
                            }
                        }

                    }
                    else if (info.smalltype == 2)//戒指
                    {
                        if (!roleEquip.ContainsKey(info.smalltype))
                        {
                            s_item_info.s_item_info_data temRoleData = s_item_info.GetDataById(App.game.localUserData.ring);
                            roleData = s_item_info.GetDataById(info.itemId);
                            if (info.fight > temRoleData.fighting && roleData.requireLevel <= App.game.localUserData.Level && roleData.requireCareer == App.game.localUserData.Career)
                            {
                                roleEquip[info.smalltype] = info;
                            }
                        }
                        else
                        {
                            BagInfo temInfo = roleEquip[info.smalltype];
                            if (temInfo.itemId == info.itemId)
                            {
                                continue;
                            }
                            s_item_info.s_item_info_data tempData = s_item_info.GetDataById(info.itemId);
                            if (temInfo.fight < info.fight && tempData.requireLevel <= App.game.localUserData.Level && tempData.requireCareer == App.game.localUserData.Career)
                            {
                                roleEquip[info.smalltype] = info;
                            }
                        }
                    }
                    else if (info.smalltype == 3)//头饰
                    {
                        if (!roleEquip.ContainsKey(info.smalltype))
                        {
                            s_item_info.s_item_info_data temRoleData = s_item_info.GetDataById(App.game.localUserData.head);
                            roleData = s_item_info.GetDataById(info.itemId);
                            if (info.fight > temRoleData.fighting && roleData.requireLevel <= App.game.localUserData.Level && roleData.requireCareer == App.game.localUserData.Career)
                            {
                                roleEquip[info.smalltype] = info;
                            }
                        }
                        else
                        {
                            BagInfo temInfo = roleEquip[info.smalltype];
                            if (temInfo.itemId == info.itemId)
                            {
                                continue;
                            }
                            s_item_info.s_item_info_data tempData = s_item_info.GetDataById(info.itemId);
                            if (temInfo.fight < info.fight && tempData.requireLevel <= App.game.localUserData.Level && tempData.requireCareer == App.game.localUserData.Career)
                            {
                                roleEquip[info.smalltype] = info;
                            }
                        }
                    }
                    else if (info.smalltype == 4)//衣服
                    {
                        if (!roleEquip.ContainsKey(info.smalltype))
                        {
                            s_item_info.s_item_info_data temRoleData = s_item_info.GetDataById(App.game.localUserData.chest);
                            roleData = s_item_info.GetDataById(info.itemId);
                            if (info.fight > temRoleData.fighting && roleData.requireLevel <= App.game.localUserData.Level && roleData.requireCareer == App.game.localUserData.Career)
                            {
                                roleEquip[info.smalltype] = info;
                            }
                        }
                        else
                        {
                            BagInfo temInfo = roleEquip[info.smalltype];
                            if (temInfo.itemId == info.itemId)
                            {
                                continue;
                            }
                            s_item_info.s_item_info_data tempData = s_item_info.GetDataById(info.itemId);
                            if (temInfo.fight < info.fight && tempData.requireLevel <= App.game.localUserData.Level && tempData.requireCareer == App.game.localUserData.Career)
                            {
                                roleEquip[info.smalltype] = info;
                            }
                        }
                    }
                    else if (info.smalltype == 5)//鞋子
                    {
                        if (!roleEquip.ContainsKey(info.smalltype))
                        {
                            s_item_info.s_item_info_data temRoleData = s_item_info.GetDataById(App.game.localUserData.shoes);
                            roleData = s_item_info.GetDataById(info.itemId);
                            if (info.fight > temRoleData.fighting && roleData.requireLevel <= App.game.localUserData.Level && roleData.requireCareer == App.game.localUserData.Career)
                            {
                                roleEquip[info.smalltype] = info;
                            }
                        }
                        else
                        {
                            BagInfo temInfo = roleEquip[info.smalltype];
                            if (temInfo.itemId == info.itemId)
                            {
                                continue;
                            }
                            s_item_info.s_item_info_data tempData = s_item_info.GetDataById(info.itemId);
                            if (temInfo.fight < info.fight && tempData.requireLevel <= App.game.localUserData.Level && tempData.requireCareer == App.game.localUserData.Career)
                            {
                                roleEquip[info.smalltype] = info;
                            }
                        }
                    }
                    else if (info.smalltype == 6)//项链
                    {
                        if (!roleEquip.ContainsKey(info.smalltype))
                        {
                            s_item_info.s_item_info_data temRoleData = s_item_info.GetDataById(App.game.localUserData.necklace);
                            roleData = s_item_info.GetDataById(info.itemId);
                            if (info.fight > temRoleData.fighting && roleData.requireLevel <= App.game.localUserData.Level && roleData.requireCareer == App.game.localUserData.Career)
                            {
                                roleEquip[info.smalltype] = info;
                            }
                        }
                        else
                        {
                            BagInfo temInfo = roleEquip[info.smalltype];
                            if (temInfo.itemId == info.itemId)
                            {
                                continue;
                            }
                            s_item_info.s_item_info_data tempData = s_item_info.GetDataById(info.itemId);
                            if (temInfo.fight < info.fight && tempData.requireLevel <= App.game.localUserData.Level && tempData.requireCareer == App.game.localUserData.Career)
                            {
                                roleEquip[info.smalltype] = info;
                            }
                        }
                    }
                }
            }

            // The callback is raised only while the main city function frame exists; the map is
            // rebuilt either way.
            if (MainCityFuncFrame.Instance != null)
            {
                updateEquieTipEventCallBack();
            }

        }

        /// <summary>
        /// Returns true when the bag holds at least one of the comma-separated ids from the config
        /// key. Each id goes through int.Parse, so a non-numeric piece throws.
        /// </summary>
        public bool IsNeedStaminaTips()
        {
            string[] ids = SysDef.GetConfig("gift_stamina_elixir_of_life").Split(new char[] { ',' });
            for (int i = 0; i < ids.Length; i++)
            {
                int temItemId = int.Parse(ids[i]);
                // Stops at the first id with a positive count; the order of ids in the config only
                // affects how soon the loop ends.
                if (Instance.GetItemNumById(temItemId) > 0)
                {
                    return true;
                }
            }
             return false;
        }



        //比较单个装备的战力
        public void CompareRoleEquipById(int itemid)
        {
            // Does nothing while the bag frame is open. Otherwise it merges into the existing map
            // instead of clearing it, so suggestions for other slots stay.
            if (BagFrame.Instance != null)
            {
                return;
            }

            // Uses the same config key and level gate as CompareRoleEquip.
            string configValue = SysDef.GetConfig("guide_quick_wear");

            int min_level = System.Convert.ToInt32(configValue);
            if (min_level > App.game.localUserData.Level)
            {
                return;
            }

            for (int i = 0; i < bagInfoList.Count; i++)
            {
                BagInfo info = (BagInfo)bagInfoList[i];
                // Only entries with the given id are checked, and every one of them is. The
                // per-slot rules match CompareRoleEquip except that there is no same-id skip.
                if (info.itemId == itemid)
                {
                    if (info.bigtype == 1)//装备
                    {
                        s_item_info.s_item_info_data roleData = null;
                        if (info.smalltype == 1)//武器
                        {
                            if (!roleEquip.ContainsKey(info.smalltype))
                            {
                                s_item_info.s_item_info_data temRoleData = s_item_info.GetDataById(App.game.localUserData.weapon);
                                roleData = s_item_info.GetDataById(info.itemId);
                                if (info.fight > temRoleData.fighting && roleData.requireLevel <= App.game.localUserData.Level && roleData.requireCareer == App.game.localUserData.Career)
                                {
                                    roleEquip[info.smalltype] = info;
                                }
                            }
                            else
                            {
                                BagInfo temInfo = roleEquip[info.smalltype];
                                s_item_info.s_item_info_data tempData = s_item_info.GetDataById(info.itemId);
                                // If the current candidate has the same id and the same fight, the
                                // strict comparison leaves it in place.
                                if (temInfo.fight < info.fight && tempData.requireLevel <= App.game.localUserData.Level && tempData.requireCareer == App.game.localUserData.Career)
                                {
                                    roleEquip[info.smalltype] = info;
                                }
                            }

                        }
                        else if (info.smalltype == 2)//戒指
                        {
                            if (!roleEquip.ContainsKey(info.smalltype))
                            {
                                s_item_info.s_item_info_data temRoleData = s_item_info.GetDataById(App.game.localUserData.ring);
                                roleData = s_item_info.GetDataById(info.itemId);
                                if (info.fight > temRoleData.fighting && roleData.requireLevel <= App.game.localUserData.Level && roleData.requireCareer == App.game.localUserData.Career)
                                {
                                    roleEquip[info.smalltype] = info;
                                }
                            }
                            else
                            {
                                BagInfo temInfo = roleEquip[info.smalltype];
                                s_item_info.s_item_info_data tempData = s_item_info.GetDataById(info.itemId);
                                if (temInfo.fight < info.fight && tempData.requireLevel <= App.game.localUserData.Level && tempData.requireCareer == App.game.localUserData.Career)
                                {
                                    roleEquip[info.smalltype] = info;
                                }
                            }
                        }
                        else if (info.smalltype == 3)//头饰
                        {
                            if (!roleEquip.ContainsKey(info.smalltype))
                            {
                                s_item_info.s_item_info_data temRoleData = s_item_info.GetDataById(App.game.localUserData.head);
                                roleData = s_item_info.GetDataById(info.itemId);
                                if (info.fight > temRoleData.fighting && roleData.requireLevel <= App.game.localUserData.Level && roleData.requireCareer == App.game.localUserData.Career)
                                {
                                    roleEquip[info.smalltype] = info;
                                }
                            }
                            else
                            {
                                BagInfo temInfo = roleEquip[info.smalltype];
                                s_item_info.s_item_info_data tempData = s_item_info.GetDataById(info.itemId);
                                if (temInfo.fight < info.fight && tempData.requireLevel <= App.game.localUserData.Level && tempData.requireCareer == App.game.localUserData.Career)
                                {
                                    roleEquip[info.smalltype] = info;
                                }
                            }
                        }
                        else if (info.smalltype == 4)//衣服
                        {
                            if (!roleEquip.ContainsKey(info.smalltype))
                            {
                                s_item_info.s_item_info_data temRoleData = s_item_info.GetDataById(App.game.localUserData.chest);
                                roleData = s_item_info.GetDataById(info.itemId);
                                if (info.fight > temRoleData.fighting && roleData.requireLevel <= App.game.localUserData.Level && roleData.requireCareer == App.game.localUserData.Career)
                                {
                                    roleEquip[info.smalltype] = info;
                                }
                            }
                            else
                            {
                                BagInfo temInfo = roleEquip[info.smalltype];
                                s_item_info.s_item_info_data tempData = s_item_info.GetDataById(info.itemId);
                                if (temInfo.fight < info.fight && tempData.requireLevel <= App.game.localUserData.Level && tempData.requireCareer == App.game.localUserData.Career)
                                {
                                    roleEquip[info.smalltype] = info;
                                }
                            }
                        }
                        else if (info.smalltype == 5)//鞋子
                        {
                            if (!roleEquip.ContainsKey(info.smalltype))
                            {
                                s_item_info.s_item_info_data temRoleData = s_item_info.GetDataById(App.game.localUserData.shoes);
                                roleData = s_item_info.GetDataById(info.itemId);
                                if (info.fight > temRoleData.fighting && roleData.requireLevel <= App.game.localUserData.Level && roleData.requireCareer == App.game.localUserData.Career)
                                {
                                    roleEquip[info.smalltype] = info;
                                }
                            }
                            else
                            {
                                BagInfo temInfo = roleEquip[info.smalltype];
                                s_item_info.s_item_info_data tempData = s_item_info.GetDataById(info.itemId);
                                if (temInfo.fight < info.fight && tempData.requireLevel <= App.game.localUserData.Level && tempData.requireCareer == App.game.localUserData.Career)
                                {
                                    roleEquip[info.smalltype] = info;
                                }
                            }
                        }
                        else if (info.smalltype == 6)//项链
                        {
                            if (!roleEquip.ContainsKey(info.smalltype))
                            {
                                s_item_info.s_item_info_data temRoleData = s_item_info.GetDataById(App.game.localUserData.necklace);
                                roleData = s_item_info.GetDataById(info.itemId);
                                if (info.fight > temRoleData.fighting && roleData.requireLevel <= App.game.localUserData.Level && roleData.requireCareer == App.game.localUserData.Career)
                                {
                                    roleEquip[info.smalltype] = info;
                                }
                            }
                            else
                            {
                                BagInfo temInfo = roleEquip[info.smalltype];
                                s_item_info.s_item_info_data tempData = s_item_info.GetDataById(info.itemId);
                                if (temInfo.fight < info.fight && tempData.requireLevel <= App.game.localUserData.Level && tempData.requireCareer == App.game.localUserData.Career)
                                {
                                    roleEquip[info.smalltype] = info;
                                }
                            }
                        }
                    }
                }
            }

            // Uses the same condition as in CompareRoleEquip; the merge has already happened
            // whether or not the callback runs.
            if (MainCityFuncFrame.Instance != null)
            {
                updateEquieTipEventCallBack();
            }
        }

        /// <summary>
        /// 根据类型取装备
        /// </summary>
        public BagInfo GetRoleEquipTipByType(int type)
        {
            // type is the slot number, so only 1 to 6 can ever be found; any other value gives
            // null.
            if (roleEquip.ContainsKey(type))
            {
                BagInfo info = roleEquip[type];
                return info;
            }
            return null;

        }

        /// <summary>
        /// 获取提示条数
        /// </summary>
        /// <returns></returns>
        public int GetRoleEquipTipCount()
        {
            // Counts the slots that have a suggestion, so the result is at most six.
            return roleEquip.Count;
        }

        /// <summary>
        /// 清除所有装备tips
        /// </summary>
        public void ClearEquipTip()
        {
            // Resets both the map and the flag that UpdateEquip checks.
            roleEquip.Clear();
            bEquipTip = false;
        }

        public void RemoveEquipTipById(int id)
        {
            BagInfo info = GetItemById(id);
            // The slot comes from the bag entry for this id. That slot's suggestion is dropped
            // even if it points at a different item, and nothing happens when the id is not in the
            // bag or is not equipment.
            if (info != null && info.bigtype == 1 && roleEquip.ContainsKey(info.smalltype))
            {
                roleEquip.Remove(info.smalltype);
            }

        }

        /// <summary>
        /// Only read in this class; it must be assigned before UpdateEquip for any slot field to
        /// change.
        /// </summary>
        public BagInfo curEquipinfo = new BagInfo();
        public void UpdateEquip()
        {
            // Nothing is written unless bEquipTip has been set to true.
            if (bEquipTip == false)
            {
                return;
            }
            // Non-equipment does nothing. Equipment whose slot is outside 1 to 6 changes no field
            // but still refreshes the scene model.
            if (curEquipinfo.bigtype == 1)
            {
                switch (curEquipinfo.smalltype)
                {
                    case 1:
                        App.game.localUserData.weapon = curEquipinfo.itemId;
                        break;
                    case 2:
                        App.game.localUserData.ring = curEquipinfo.itemId;
                        break;
                    case 3:
                        App.game.localUserData.head = curEquipinfo.itemId;
                        break;
                    case 4:
                        App.game.localUserData.chest = curEquipinfo.itemId;
                        break;
                    case 5:
                        App.game.localUserData.shoes = curEquipinfo.itemId;
                        break;
                    case 6:
                        App.game.localUserData.necklace = curEquipinfo.itemId;
                        break;
                }
                // Runs after the slot field is updated, so the model is rebuilt with the new
                // piece.
                App.game.localUserData.ChangeSceneModel();
            }
        }
        #endregion

        /// <summary>
        /// 装备比较用
        /// </summary>
        public void SortCompareEquip()
        {
            // Sorts the whole bag with ItemQualityCompare, replacing the order SortItem left.
            bagInfoList.Sort(0, bagInfoList.Count, this.itemQualityCompare);
        }
        /// <summary>
        /// Gives the same ordering as ItemQualityCompare for typed arguments. Example: a has
        /// quality 3 and id 50, b has quality 3 and id 20. value starts at 30, the qualities tie,
        /// and 50 is not below 20, so 1 is returned and b sorts first.
        /// </summary>
        public static int CompareEquipFunc(BagInfo a,BagInfo b)
        {
            int value = 0;
            // The id difference only serves to detect equal ids; its size and sign are discarded
            // once it is nonzero.
            value = a.itemId - b.itemId;
            if (value != 0)
            {
                if (a.quality > b.quality)
                {
                    value = -1;
                }
                else if (a.quality < b.quality)
                {
                    value = 1;
                }
                else
                {
                    if (a.itemId < b.itemId)
                    {
                        value = -1;
                    }
                    else
                    {
                        value = 1;
                    }
                }
            }

            return value;
        }
        /// <summary>
        /// 物品的比较类
        /// </summary>
        class ItemCompare : IComparer
        {
            /// <summary>
            /// Guide ids in config order; that order ranks guide items against each other in
            /// Compare.
            /// </summary>
            public List<int> guideItems = new List<int>();
            /// <summary>
            /// Replaced at the start of every Compare call, so it never carries state between
            /// comparisons.
            /// </summary>
            private List<BagInfo> equipItems = new List<BagInfo>();
            public int Compare(object x, object y)
            {
                // Each comparison rescans the singleton's bag for entries with usingequip 1.
                equipItems = new List<BagInfo>();
                if (guideItems.Count == 0)
                {
                    string[] itemids = SysDef.GetConfig("bag_guide_items").Split(new char[] { ',' });
                    for (int i = 0; i < itemids.Length; i++)
                    {
                        guideItems.Add(int.Parse(itemids[i]));
                    }
                }

                for (int i = BagMgr.instance.GetItemsCount(), j = 0; j < i; j++)
                {
                    BagInfo info = BagMgr.instance.GetItemByIndex(j);
                    if (info.usingequip == 1)
                    {
                        equipItems.Add(info);
                    }
                }

                int value = 0;
                // Walks the guide ids in config order, and the first id that matches exactly one
                // of x and y decides. Example: with guide ids 7,3, x id 3 and y id 7, the first id
                // 7 matches only y, so value is 1 and y goes first.
                for (int i = 0; i < guideItems.Count; i++)
                {
                    if (guideItems[i] == ((BagInfo)x).itemId)
                    {
                        if (guideItems[i] != ((BagInfo)y).itemId)
                        {
                            value = -1;
                            break;
                        }
                        
                    }
                    else if (guideItems[i] !=((BagInfo)x).itemId)
                    {
                        if (guideItems[i] == ((BagInfo)y).itemId)
                        {
                            value = 1;
                            break;
                        }
                    }
                }

                // The worn check runs after the guide check and overrides it. Whenever x or y is
                // worn (compared by reference) and they are different objects, value is set here,
                // so worn pieces precede everything else. Between two worn pieces, the one met
                // first when scanning from the end of the bag goes first.
                for (int i = equipItems.Count - 1; i >= 0;i--)
                {
                    if (equipItems[i] == (BagInfo)x)
                    {
                        if (equipItems[i] != (BagInfo)y)
                        {
                            value = -1;
                            break;
                        }
                       
                    }
                    else if (equipItems[i] != (BagInfo)x)
                    {
                        if (equipItems[i] == (BagInfo)y)
                        {
                            value = 1;
                            break;
                        }
                    }
                }
                
                // Remaining ties fall back to ascending bigtype, then smalltype, then item id. Two
                // distinct entries with the same id, neither worn nor a guide item, compare equal.
                if (value == 0)
                {
                    value = ((BagInfo)x).bigtype - ((BagInfo)y).bigtype;
                }
                if (value == 0)
                {
                    value = ((BagInfo)x).smalltype - ((BagInfo)y).smalltype;
                }

                if (value == 0)
                {
                    value = ((BagInfo)x).itemId - ((BagInfo)y).itemId;
                }
                return value;
            }
        }
        /// <summary>
        /// 装备在前面排序
        /// </summary>
        class EquipCompare : IComparer
        {
            /// <summary>
            /// Orders purely by slot number, ascending; SortItem uses it only on the leading block,
            /// where worn pieces sit.
            /// </summary>
            public int Compare(object x, object y)
            {
                int value = ((BagInfo)x).smalltype - ((BagInfo)y).smalltype;
                return value;
            }
        }

        /// <summary>
        /// Orders entries for equipment comparison. Equal ids tie; otherwise higher quality comes
        /// first, then the lower id.
        /// </summary>
        class ItemQualityCompare : IComparer
        {
            public int Compare(object a, object b)
            {
                int value = 0;
                // As in CompareEquipFunc, the difference only tells equal ids apart from different
                // ones.
                value = ((BagInfo)a).itemId - ((BagInfo)b).itemId;
                if (value != 0)
                {
                    if (((BagInfo)a).quality > ((BagInfo)b).quality)
                    {
                        value = -1;
                    }
                    else if (((BagInfo)a).quality < ((BagInfo)b).quality)
                    {
                        value = 1;
                    }
                    else
                    {
                        if (((BagInfo)a).itemId < ((BagInfo)b).itemId)
                        {
                            value = -1;
                        }
                        else
                        {
                            value = 1;
                        }
                    }
                }
                return value;
            }
        }

        /// <summary>
        /// Only the pet-soul big type is named here; AddItem compares entries' bigtype against it
        /// to reset the pet menu counter.
        /// </summary>
        public enum ItemBigTypeE
        {
            PetSoul = 5,
        }
    }
}
