/*
 * Keeps the bag screen's item lists and the player's six equipped item ids on top of BagMgr, as a
 * lazily built singleton. On first access Init sorts BagMgr items into category lists, fills the
 * tab buttons, puts the equipped ids from the local user data into BagMgr and subscribes to BagMgr
 * item updates. Ids reported by those updates collect in a pending list, one entry per itemId,
 * until it is cleared, and equipment swaps read that list to decide whether to show a gem hint.
 * The all-items and current-tab lists are rebuilt on demand from BagMgr and can be patched by
 * index. DestoryModulBagMgr drops the subscription, takes the equipped items back out and discards
 * the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
namespace Seed
{
    public class ModulBagMgr
    {
        /// <summary>
        /// Values start at 1, matching the 1-based tab ids InitTaps gives the buttons.
        /// </summary>
        public enum BagTagE
        {
            All=1, //全部
            Equip, //装备
            Res, //材料
            Other, //其他
        }
        /// <summary>
        /// The lists hold BagInfo references; the equip and res lists are filled only by Init,
        /// while the all and cur lists are rebuilt by their Reset methods.
        /// </summary>
        private ArrayList allBagInfoList = new ArrayList();
        private ArrayList equipBagInfoList = new ArrayList();
        private ArrayList resBagInfoList = new ArrayList();
        /// <summary>
        /// Pending items from BagMgr updates, unique by itemId; emptied by ClearAddBagItems or
        /// AddBagPickCur.
        /// </summary>
        private ArrayList addBagItemsInfo = new ArrayList();
        private ArrayList curBagInfoList = new ArrayList();
        public BagTagE bagType = BagTagE.All;
        /// <summary>
        /// Maps slot keys 1..6 (weapon, ring, head, chest, shoes, necklace) to the equipped item
        /// id; the smallType passed to the lookup methods is used as this key.
        /// </summary>
        public Dictionary<int, int> roleEquipDic = new Dictionary<int, int>();

        static ModulBagMgr instance = null;
        public static ModulBagMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    // instance is stored before Init runs, so an Instance read made during Init
                    // gets this same object instead of building another.
                    instance = new ModulBagMgr();
                    instance.Init();
                }
                return instance;
            }
        }
        /// <summary>
        /// Needs a live instance, since instance is dereferenced without a null check; afterwards
        /// the next Instance read builds a fresh manager and reruns Init.
        /// </summary>
        public static void DestoryModulBagMgr()
        {
            // Unsubscribes before the removals below, so this manager's handler is no longer
            // registered while they run.
            BagMgr.Instance.UnRegisterUpdateItem(instance.AddBagItemFormBag);
           
            foreach (var item in instance.roleEquipDic)
            {
                // Takes back the single unit of each equipped item that Init or AddRoleEquip put
                // into BagMgr.
                BagMgr.Instance.RemoveItemByID(item.Value, 1);
            }
            instance.roleEquipDic.Clear();
            instance.allBagInfoList.Clear();
            instance.equipBagInfoList.Clear();
            instance.resBagInfoList.Clear();
            instance.addBagItemsInfo.Clear();
            instance.curBagInfoList.Clear();
            instance = null;
        }

        /// <summary>
        /// Runs once per object: the roleEquipDic.Add calls throw ArgumentException when keys 1..6
        /// already exist, so a second call on the same instance fails.
        /// </summary>
        public void Init()
        {
            InitTaps();
            BagInfo bag = null;
            int Count = BagMgr.Instance.GetItemsCount();
            for (int i = 0; i < Count; i++)
            {
                bag = BagMgr.Instance.GetItemByIndex(i);
                allBagInfoList.Add(bag);
                // bigtype 1, 2 or 3 goes to the equipment list and 6 or 8 to the materials list;
                // any other bigtype stays only in the all-items list.
                if(bag.bigtype == 1 || bag.bigtype == 2 || bag.bigtype == 3)
                {
                    equipBagInfoList.Add(bag);
                }
                else if (bag.bigtype == 6 || bag.bigtype == 8)
                {
                    resBagInfoList.Add(bag);
                }              
            }   
            roleEquipDic.Add(1, App.game.localUserData.weapon);
            roleEquipDic.Add(2, App.game.localUserData.ring);
            roleEquipDic.Add(3, App.game.localUserData.head);
            roleEquipDic.Add(4, App.game.localUserData.chest);
            roleEquipDic.Add(5, App.game.localUserData.shoes);
            roleEquipDic.Add(6, App.game.localUserData.necklace);
            Debuger.Log("...roleEquip ===>"+ App.game.localUserData.weapon);
            foreach (var item in roleEquipDic)
            {
                // Puts one unit of every equipped item into BagMgr; RemoveRoleEquip and
                // DestoryModulBagMgr take it out again.
                BagMgr.Instance.AddItem(item.Value, 1, true, 0, 1);               
            }
            
            // From here on, item updates that BagMgr raises are passed to AddBagItemFormBag.
            BagMgr.Instance.RegisterUpdateItem(AddBagItemFormBag);           
        }

        /// <summary>
        /// Rows are read by id i+1, so table ids must run 1..N without gaps, and tapGroup.Items
        /// needs at least N entries or the indexer fails.
        /// </summary>
        public void InitTaps()
        {
          
            for (int i = 0; i < s_bag_table_info.GetDataCount(); i++)
            {
                s_bag_table_info.s_bag_table_info_data data = s_bag_table_info.GetDataById(i + 1);              
                Bag.Instance.tapGroup.Items[i].activeLab.text = App.game.multiLangMgr.GetText(data.text, null);
                Bag.Instance.tapGroup.Items[i].disActiveLab.text = App.game.multiLangMgr.GetText(data.text, null);
                // The button's ItemId is its 1-based row id as text; the first button starts
                // checked and the rest unchecked.
                Bag.Instance.tapGroup.Items[i].ItemId = (i + 1) + "";
                if (i == 0)
                {
                    Bag.Instance.tapGroup.Items[i].isChecked = true;
                }
                else
                {
                    Bag.Instance.tapGroup.Items[i].isChecked = false;
                }
                Bag.Instance.tapGroup.Items[i].gameObject.SetActive(true);
            }         
        }
        public int GetAllBagItemsCount()
        {
            return allBagInfoList.Count;
        }
        public BagInfo GetAllBagItemByIndex(int index)
        {
            // Only the upper bound is checked: past the end gives null, while a negative index
            // throws ArgumentOutOfRangeException from ArrayList.
            if (index >= allBagInfoList.Count)
            {
                return null;
            }

            return allBagInfoList[index] as BagInfo;
        }
        public void SetAllBagItemIdByIndex(int index, int itemId)
        {
            // Changes itemId on the BagInfo object already in the list rather than replacing the
            // slot; an index past the end is ignored.
            if (index >= allBagInfoList.Count)
            {
                return;
            }
            (allBagInfoList[index] as BagInfo).itemId = itemId;
        }

        /// <summary>
        /// A positive bigtype keeps only items of that type, e.g. ResetAllBagItems(6) keeps bigtype
        /// 6 items; the default -1, or 0, copies every BagMgr item.
        /// </summary>
        public void ResetAllBagItems(int bigtype=-1)
        {
            allBagInfoList.Clear();
            BagInfo bag = null;
            int Count = BagMgr.Instance.GetItemsCount();
            for (int i = 0; i < Count; i++)
            {
                bag = BagMgr.Instance.GetItemByIndex(i);
                if(bigtype>0)
                {
                    if(bag.bigtype == bigtype)
                    {
                        allBagInfoList.Add(bag);
                    }
                }else
                {
                    allBagInfoList.Add(bag);
                }           
            }  
        }
        /// <summary>
        /// Appends with no check against existing entries, so an id passed twice is added twice.
        /// </summary>
        public void AddAllBagItemFromBag(int[] itemId)
        {
            BagInfo bag = null;
            int count = itemId.Length;
            for (int i = 0; i < count; i++)
            {
                bag = BagMgr.Instance.GetItemById(itemId[i]);
                allBagInfoList.Add(bag);
            }
        }
        public void ReplaceAllBagItemFromBag(int index, int itemId)
        {
            if (index >= allBagInfoList.Count)
            {
                return;
            }

            BagInfo bag = BagMgr.Instance.GetItemById(itemId);
            // RemoveAt followed by Insert at the same index swaps the entry in place and keeps
            // every other entry's position.
            allBagInfoList.RemoveAt(index);
            allBagInfoList.Insert(index, bag);
        }

        public int GetCurBagItemsCount()
        {
            return curBagInfoList.Count;
        }
        public BagInfo GetCurBagItemByIndex(int index)
        {
            if (index >= curBagInfoList.Count)
            {
                return null;
            }

            return curBagInfoList[index] as BagInfo;
        }
        public void SetCurBagItemIdByIndex(int index, int itemId)
        {
            if (index >= curBagInfoList.Count)
            {
                return;
            }
            (curBagInfoList[index] as BagInfo).itemId = itemId;
        }

        public void ResetCurBagItems(int tapId)
        {
            curBagInfoList.Clear();
            BagInfo bag = null;
            int Count = BagMgr.Instance.GetItemsCount();
            // The tab row's levemin is a comma-separated list of bigtypes. The outer loop walks
            // them in order, so "1,2,3" yields all bigtype 1 items, then 2, then 3. A type listed
            // twice adds its items twice, and a non-numeric entry throws FormatException from
            // int.Parse.
            string[] sArr = s_bag_table_info.GetDataById(tapId).levemin.Split(',');        
            int Arrcount = sArr.Length;
            for (int i = 0; i < Arrcount; i++)
            {
                for (int j = 0; j < Count; j++)
                {
                    bag = BagMgr.Instance.GetItemByIndex(j);
                    if (int.Parse(sArr[i]) == bag.bigtype)
                    {
                        curBagInfoList.Add(bag);
                    }
                }            
            }
        }

        public int AddCurBagItemFromBag(int[] itemId)
        {
            int Curcount = 0;
            BagInfo bag = null;
            int count = itemId.Length; 
            
            for (int i=0; i<count; i++)
            {
                
                bag = BagMgr.Instance.GetItemById(itemId[i]);
                curBagInfoList.Add(bag);
                Curcount++;
            }
            // Always equals itemId.Length, one per appended entry.
            return Curcount;
        }
        public void ReplaceCurBagItemFromBag(int index, int itemId)
        {
            if (index >= curBagInfoList.Count)
            {
                return;
            }

            BagInfo bag = BagMgr.Instance.GetItemById(itemId);
            curBagInfoList.RemoveAt(index);
            curBagInfoList.Insert(index,bag);
        }
        public void ClearAddBagItems()
        {
            addBagItemsInfo.Clear();
        }
        /// <summary>
        /// Keeps the first BagInfo seen for each itemId; a later one with the same id is dropped
        /// and its itemNum is not merged. The scan is linear in the pending list.
        /// </summary>
        public void AddBagItems(BagInfo bagInfo)
        {
            for(int i=0; i< addBagItemsInfo.Count; i++)
            {
                if((addBagItemsInfo[i] as BagInfo).itemId == bagInfo.itemId)
                {
                    return;
                }
            }
            addBagItemsInfo.Add(bagInfo);
        }
        public int GetAddBagItemsCount()
        {
            return addBagItemsInfo.Count;
        }
        public int GetAddBagItemIdByIndex(int index)
        {
            // No bounds check, so index must lie in 0..GetAddBagItemsCount()-1.
            return (addBagItemsInfo[index] as BagInfo).itemId;
        }
        /// <summary>
        /// Builds a BagInfo that stores addNum as itemNum and copies bigtype and smalltype from the
        /// s_item_info row, then queues it through AddBagItems.
        /// </summary>
        private void AddBagItemFormBag(int itemId,int num,int addNum,bool bHide )
        {
            BagInfo bagInfo = new BagInfo();
            bagInfo.itemId = itemId;
            bagInfo.itemNum = addNum;
            s_item_info.s_item_info_data data = s_item_info.GetDataById(bagInfo.itemId);
            bagInfo.bigtype = data.bigtype;
            bagInfo.smalltype = data.smalltype;      
            AddBagItems(bagInfo);
        }
       


        public void AddBagPickCur()
        {
            int count = addBagItemsInfo.Count;
            BagInfo bagItemInfo = null;
            // Walks from the last entry down, removing each, so the list ends empty, as
            // ClearAddBagItems leaves it.
            for (int i = count - 1; i >= 0; i--)
            {
                bagItemInfo = addBagItemsInfo[i] as BagInfo;
                addBagItemsInfo.RemoveAt(i);//没用处了
            }
        }
        //获得角色战力
        public int GetPowerByType(int bigType,int smallType)
        {
            // Only bigType 1 is looked up, with smallType as the slot key; e.g. (1, 3) returns the
            // head item's fighting value. Any other bigType returns 0, and a smallType outside
            // 1..6 throws KeyNotFoundException.
            int powerSum = 0;
            int equipId = 0;

            s_item_info.s_item_info_data data = null;
            if (bigType == 1)
            {                              
                equipId = roleEquipDic[smallType];
                data = s_item_info.GetDataById(equipId);
                powerSum = data.fighting;
                
            }
            return powerSum;
        }      
        public int GetItemIdByType(int bigType,int smallType)
        {
            // Same slot lookup without the table read: the equipped id for bigType 1, otherwise 0.
            int itemId = 0;
            if (bigType == 1)
            {               
                itemId = roleEquipDic[smallType];
            }
            return itemId;
        }

        public void SetItemIdByType(int bigType, int smallType,int itemId)
        {
            // For bigType 1 this counts gem slots as comma-separated entries in GemstoneType for
            // the old and new items, then replaces the slot. If a pending item has bigtype 11 and
            // the new item has fewer slots, e.g. old "a,b,c" (3) to new "d" (1), the hint is
            // shown; for other bigTypes both counts stay 0 and no hint appears.
            s_item_info.s_item_info_data data = null;
            int count = 0;
            int recount = 0;
            if (bigType==1)
            {
                data = s_item_info.GetDataById(roleEquipDic[smallType]);
                if(!string.IsNullOrEmpty(data.GemstoneType))
                {
                    count = data.GemstoneType.Split(',').Length;
                }
                data = s_item_info.GetDataById(itemId);
                if (!string.IsNullOrEmpty(data.GemstoneType))
                {
                    recount = data.GemstoneType.Split(',').Length;
                }              
                roleEquipDic[smallType] = itemId;           
            }

            int sum = GetAddBagItemsCount();
            int temp = 0;
            bool isFull = false;
            for(int i=0; i<sum; i++)
            {
                temp=GetAddBagItemIdByIndex(i);
                data = s_item_info.GetDataById(temp);
                if (data.bigtype == 11)
                {
                    isFull = true;
                    break;
                }
             
            }
            if(isFull && recount<count)
            {
                string str = App.game.multiLangMgr.GetText("hint_equip_jewel_wear", null);
                ObtainTipsFrame.AddStringTip(str);
            }
        }
        public void RemoveRoleEquip()
        {
            // Mirrors AddRoleEquip, taking one unit of each equipped id out of BagMgr through
            // RemoveEquipItemByID.
            foreach (var item in roleEquipDic)
            {
                BagMgr.Instance.RemoveEquipItemByID(item.Value, 1);
            }
        }



        public void AddRoleEquip()
        {
            foreach (var item in roleEquipDic)
            {                
                // Same arguments as Init, adding one unit of each equipped id back into BagMgr.
                BagMgr.Instance.AddItem(item.Value, 1, true, 0, 1);
            }
        }
    } 
}
