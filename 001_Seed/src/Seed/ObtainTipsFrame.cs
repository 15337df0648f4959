/*
 * Queues and shows "obtained" popups for items, resources, free text, month cards and custom
 * objects. Registered callbacks and static Add methods push TipData entries onto one static list,
 * registering the "ObtainTips" frame when needed. On each Update, only the head entry's delay
 * counts down; once it reaches zero the entry is shown through the ObtainTips view and removed.
 * Tips therefore appear one at a time, each after its own delay. When the view reports it is
 * finished, HideTip closes and unregisters the frame.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Seed
{
    /// <summary>
    /// One queued popup. type selects how ShowTips draws it: 5 and 13 are items, 100 is plain text,
    /// 101 is a month card, TIPDATA_TYPE_CUSTOMIZED is a ready GameObject, and anything else is a
    /// resource whose amount is value. time is the delay in seconds once the entry reaches the head
    /// of the queue.
    /// </summary>
    public class TipData
    {
        public const int TIPDATA_TYPE_CUSTOMIZED = 1000;
        public int type;
        public int itemid;
        public long value;
        public int count;
        public string desc;
        public GameObject go;
        public float time = 0.3f;
    }

	class ObtainTipsFrame : GUIFrame
	{	
		public static ObtainTipsFrame Instance = null;
        /// <summary>
        /// Static so tips can be queued before the frame exists; only the frame's Update drains it.
        /// </summary>
        private static List<TipData> TipDatalist = new List<TipData>();
		
		public static void Register(bool isopen = false)
		{
			App.game.guiMgr.RegisterFrame<ObtainTipsFrame>("ObtainTips");
			if (isopen) {
				App.game.guiMgr.ShowFrame("ObtainTips", true);
			}
		}
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("ObtainTips", false);
		}

		public override void RegisterEvents()
		{
			Instance = this;
		}
		
		public override void UnRegisteEvents()
		{
            // Clearing here drops any tip that was queued but not yet shown.
            TipDatalist.Clear();
			Instance = null;
		}
		
		public override void Start()
		{
			base.Start();
			// HideTip runs when the view reports that it has finished, which closes the frame.
			ObtainTips.Instance.finishEventCallBack = HideTip;
		}

		public override void Update()
		{
			base.Update();
            UpdateTipDataList();                
		}
        //注册物体增加时的提示
        public static void RegisterTips()
        {
            // Checks Instance, so repeated calls do not register the frame a second time while it
            // is live.
            if (Instance == null)
            {
                Register(true);
            }
        }

        /// <summary>
        /// 注册道具增加提示
        /// </summary>
        public static void RetisterItems()
        {
            BagMgr.Instance.RegisterUpdateItem(UpdateItemLab);
        }

        /// <summary>
        /// 注册资源增加提示
        /// </summary>
        public static void RetisterProps()
        {
            App.game.localUserData.RegisterSyncLab(UpdateResLab);
        }


        /// <summary>
        /// 增加字符串显示
        /// </summary>
        /// <param name="str"></param>
        public static void AddStringTip(string str)
        {
            // Text tips wait 0.05 s at the head of the queue; the frame is registered only when
            // the queue was empty.
            if (TipDatalist.Count == 0)
            {
                RegisterTips();
            }
            TipData td = new TipData();
            td.type = 100;
            td.desc = str;
            td.time = 0.05f;
            TipDatalist.Add(td);
        }

		/// <summary>
		/// 增加月卡显示
		/// </summary>
		/// <param name="value"></param>
		public static void AddMonthCard(int value){
			// Month card tips are queued only in the NPC scene state; count holds the number shown
			// after the resource name.
			if(App.game.sceneMgr.State is NpcSceneState){
				if (TipDatalist.Count == 0) {
					RegisterTips();
				}
				TipData td = new TipData();
				td.type = 101;
				td.desc = App.game.multiLangMgr.GetText(700328);
				td.count = value;
				td.time = 0.05f;
				TipDatalist.Add(td);
			}
		}

        /// <summary>
        /// 更新道具显示
        /// </summary>
        public static void UpdateItemLab(int itemId, int num, int addNum,bool bHide)
        {
            // Item tips are dropped while Dig is open, or while Pass is open without PassShop.
            // When the queue is empty the frame is still registered, even if bHide then skips the
            // tip.
            if (Dig.Instance != null || (Pass.Instance != null && PassShop.Instance == null))
            {
                return;
            }

            if (TipDatalist.Count == 0)
            {
                RegisterTips();
            }

            if (bHide)
            {
                return;
            }

            // Only gains in the NPC scene for a known item make a tip; for example, addNum 3 gives
            // the item name followed by a colour tag and " X 3". The first tip in an empty queue
            // shows without delay, and later ones keep the 0.3 s default.
            if (App.game.sceneMgr.State is NpcSceneState && addNum > 0)
            {
                s_item_info.s_item_info_data data = s_item_info.GetDataById(itemId);
                if (data != null)
                {
                    TipData td = new TipData();
                    td.type = 5;
                    td.desc = App.game.multiLangMgr.GetText(data.name) + "[ffff00] X " + addNum.ToString();
                    td.itemid = itemId;
                    td.count = addNum;
                    if (TipDatalist.Count == 0)
                    {
                        td.time = 0f;
                    }
                    AddTipData(td);
                }
            }
        }

        /// <summary>
        /// 更新资源
        /// </summary>
        public static void UpdateResLab(profile.Sync.SyncType SyncType,int item)
        {

            // Unlike item tips, resource tips are dropped whenever Pass is open, whether or not
            // PassShop is.
            if (Dig.Instance != null || Pass.Instance != null )
            {
                return;
            }

            if (TipDatalist.Count == 0)
            {
                RegisterTips();
            }

            if (App.game.sceneMgr.State is NpcSceneState)
            {
                int type;
                //经验
                if (SyncType == (profile.Sync.SyncType.Exp) && App.game.localUserData.changeExp > 0)
                {
                    type = 1;
                    AddTipDataByType(type, App.game.localUserData.changeExp);
                }
                //金币
                if (SyncType == (profile.Sync.SyncType.Gold) && App.game.localUserData.changeCoin > 0)
                {
                    type = 2;
                    AddTipDataByType(type, App.game.localUserData.changeCoin);
                }
                //紫钻   砖石
                if (SyncType == (profile.Sync.SyncType.BlueDiamond) && App.game.localUserData.changeDiaminds_Blue > 0)
                {
                    type = 3;
                    AddTipDataByType(type, App.game.localUserData.changeDiaminds_Blue);
                }
                //红钻
                if (SyncType == (profile.Sync.SyncType.RedDiamond) && App.game.localUserData.changeDiamonds_Red > 0)
                {
                    type = 3;
                    AddTipDataByType(type, App.game.localUserData.changeDiamonds_Red);
                }
                //精魄
                if (SyncType == (profile.Sync.SyncType.Essence) && App.game.localUserData.changeEssence > 0)
                {
                    type = 7;
                    AddTipDataByType(type, App.game.localUserData.changeEssence);
                }
                //宠物之魂
                if (SyncType == (profile.Sync.SyncType.PetSoul) && App.game.localUserData.changePetSoul > 0)
                {
                    type = 9;
                    AddTipDataByType(type, App.game.localUserData.changePetSoul);
                }
                //活力
                if (SyncType == (profile.Sync.SyncType.Stamina) && App.game.localUserData.changeStamina > 0)
                {
                    type = 14;
                    AddTipDataByType(type, App.game.localUserData.changeStamina);
                }
                //功勋
                if (SyncType == (profile.Sync.SyncType.Denounce) && App.game.localUserData.changeDenounce > 0)
                {
                    type = 8;
                    AddTipDataByType(type, App.game.localUserData.changeDenounce);
                }
                //巫魂
                if (SyncType == (profile.Sync.SyncType.WordsSoul) && App.game.localUserData.changeWordsSoul > 0)
                {
                    type = 11;
                    AddTipDataByType(type, App.game.localUserData.changeWordsSoul);
                }
                //跨服经验
                if (SyncType == (profile.Sync.SyncType.CrossExperience) && App.game.localUserData.changeCrossExperience > 0)
                {
                    type = 15;
                    AddTipDataByType(type, App.game.localUserData.changeCrossExperience);
                }
                //水晶
                if (SyncType == (profile.Sync.SyncType.Spar) && App.game.localUserData.changeCrystal > 0)
                {
                    type = 16;
                    AddTipDataByType(type, App.game.localUserData.changeCrystal);
                }
            }

        }
		
		public void HideTip()
		{
			// Guarded by the frame lookup, so a call after the frame is gone does nothing.
			if (App.game.guiMgr.getFrame("ObtainTips") != null)
			{
				App.game.guiMgr.CloseFrame("ObtainTips");
				ObtainTipsFrame.UnRegister();
			}
		}


        public static void ShowTips(int type,int itemid,long value,int count,string desc)
        {
            // Registers the frame when no instance exists, so the ObtainTips view is there to
            // draw. The call also runs for every tip the queue releases while the frame is already
            // live.
            RegisterTips();
            string icon = "";
            string qualityIcon = "";
           
            //道具显示
            if (type == 5 || type == 13)
            {
                s_item_info.s_item_info_data item = s_item_info.GetDataById(itemid);
                if (item != null)
                {
                    qualityIcon = CommonTools.GetCircleResByQuality(item.quality);
                    icon = CommonTools.GetPackageResIconName(type, itemid);
                    ObtainTips.Instance.AddItem(type, icon, desc, qualityIcon, count);
                }
            }
            else if (type == 100)
            {
                ObtainTips.Instance.AddItem(type, icon, desc, qualityIcon, 0);
            }
            else if (type == 101)
            {
                // Month cards reuse resource type 3's icon, and the quality slot carries that
                // resource's name followed by the count.
                icon = CommonTools.GetPackageResIconName(3, 0);
                qualityIcon = CommonTools.GetPackageResName(3, 0) + count.ToString();
                ObtainTips.Instance.AddItem(type, icon, desc, qualityIcon, 0);
            }
            else
            {
                // Resource tips show value as their text and ignore desc.
                icon = CommonTools.GetPackageResIconName(type, itemid);
                ObtainTips.Instance.AddItem(type, icon, value.ToString(), qualityIcon,0);
            }
        }

        private static void ShowCustomizedTips(GameObject go)
        {
            ObtainTips.Instance.AddCustomItem(go);
        }

        public static void AddCustomizedTips(GameObject go)
        {
            // Always registers the frame, then queues the entry with a 0.05 s delay; the
            // GameObject is handed to the view when the entry is shown.
            RegisterTips();
            TipData td = new TipData();
            td.type = TipData.TIPDATA_TYPE_CUSTOMIZED;
            td.go = go;
            td.time = 0.05f;
            TipDatalist.Add(td);
        }

        public static void AddTipData(TipData data)
        {
            // Adds the entry without registering the frame or changing its delay, so callers
            // handle both.
            TipDatalist.Add(data);
        }

        /// <summary>
        /// 增加数据提示
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        public static void AddTipDataByType(int type, long value)
        {
            TipData td = new TipData();
            td.type = type;
            td.value = value;
            // Same first-in-queue rule as item tips: no delay when the queue is empty, 0.3 s
            // otherwise. For example, gold and then exp queued together show at once and about 0.3
            // s later.
            if (TipDatalist.Count == 0)
            {
                td.time = 0;
            }
            TipDatalist.Add(td);
        }

        //更新
        public void UpdateTipDataList()
        {
            //当延迟时间为0时显示
            if (TipDatalist.Count > 0)
            {
                TipData td = TipDatalist[0];
                // Only the head entry's timer runs, so each delay starts after the previous tip is
                // shown. A frame's deltaTime can push time below zero, and the entry then shows on
                // the next Update.
                if (td.time > 0)
                {
                    td.time -= Time.deltaTime;
                }
                else
                {
                    if (td.type == TipData.TIPDATA_TYPE_CUSTOMIZED)
                    {
                        ShowCustomizedTips(td.go);
                    }
                    else
                    {
                        ShowTips(td.type, td.itemid, td.value, td.count, td.desc);
                    }
                    
                    TipDatalist.RemoveAt(0);
                }
            }

            //处理任务冷却时间
            if (TaskMgr.Instance.cooltime > 0)
            {
                TaskMgr.Instance.cooltime -= Time.deltaTime;
            }
            else
            {
                TaskMgr.Instance.cooltime = 0.0f;
            }
        }		
    }
}
