/*
 * Tracks per-level VIP reward entries in the shared VipMgr. InitItemState fills the list with one
 * VipItemInfo per VIP table row except the last, each starting at state 0. UpdateStateByLevel
 * raises entries up to a given level to state 1 but leaves state 2 untouched. UpdateState sets the
 * entry for curVipPage to 2. Lookups return the first entry with the level, or null.
 */
using UnityEngine;
using System.Collections;
using Boomlagoon.JSON;

namespace Seed
{
    public class VipInfo
    {
        public int level;//vip等级
        public int exp;//升到下一级经验
    }

    public class VipItemInfo
    {
        public int level;
        public int state;
    }

    public class VipMgr
    {
        public bool bSend = false;

        System.Collections.ArrayList VipItemList = new System.Collections.ArrayList();
        VipInfo curVipInfo = new VipInfo();

        int curVipPage = 1;

        public void AddVipItem(VipItemInfo info)
        {
            VipItemList.Add(info);
        }

        public void ClearVipList()
        {
            VipItemList.Clear();
        }

        public VipItemInfo GetVipItemByLevel(int lvl)
        {
            for (int i = 0; i < VipItemList.Count; i++)
            {
                VipItemInfo info = (VipItemInfo)VipItemList[i];
                if (lvl == info.level)
                {
                    return info;
                }
            }
            return null;
        }

        public void UpdateState()
        {
            // A page of 0 is mapped to level 1, since item levels start at 1.
            if (curVipPage == 0)//max级
            {
                VipItemInfo tmpInfo = GetVipItemByLevel(curVipPage + 1);
                if (tmpInfo != null)
                {
                    tmpInfo.state = 2;//领取
                }
            }
            else
            {
                VipItemInfo info = GetVipItemByLevel(curVipPage);
                if (info != null)
                {
                    info.state = 2;//领取
                }
            }
        }

        /// <summary>
        /// Entries at or below lvl move to 1 unless they are already 2. Example: lvl 3 over states
        /// 0,2,0,0 for levels 1 to 4 gives 1,2,1,0.
        /// </summary>
        public void UpdateStateByLevel(int lvl)
        {
            for (int i = 0; i < VipItemList.Count; i++)
            {
                VipItemInfo info = (VipItemInfo)VipItemList[i];
                if (info.state != 2)
                {
                    if (lvl >= info.level)//当前vip等级大于等级配置
                    {
                        info.state = 1;
                    }
                }
            }
        }

        public void InitItemState()
        {
            ClearVipList();
            int VipMaxNum = s_vip_info.GetDataCount();
            // Creates one item fewer than the table's row count. Example: 10 rows give levels 1
            // through 9.
            for (int i = 0; i < VipMaxNum - 1; i++)
            {
                VipItemInfo info = new VipItemInfo();
                info.level = i + 1;
                info.state = 0;
                // Adds through Instance, so the items land in the shared manager's list even
                // though ClearVipList ran on this object.
                Instance.AddVipItem(info);
            }
        }

        private static VipMgr instance = null;
        public static VipMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new VipMgr();
                }
                return instance;
            }
        }


        public VipInfo CurVipInfo
        {
            get { return curVipInfo; }
            set { curVipInfo = value; }
        }

        public int CurVipPage
        {
            get { return curVipPage; }
            set { curVipPage = value; }
        }
    }
}
