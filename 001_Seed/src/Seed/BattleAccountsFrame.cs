/*
 * Builds and shows the end-of-battle result screen, then drives the player out of the map. A
 * response handler fills the shared gift list, the star count, the drop count and the three
 * star-goal texts through InitFrameInfo or InitFrame. ShowFrame then hands that state to the
 * BattleAccounts view and picks between the star assessment, the gift title and the firework.
 * Confirming closes the frame and either leaves at once, waits on a task talk check, or, in the
 * tutorial scene, runs a chain of talk frames whose finish callbacks end in LeaveMap. Button
 * events only play menu sounds, and Start swaps the background music to a win or lose clip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using lib;
using DG.Tweening;

namespace Seed
{
    class BattleAccountsFrame : GUIFrame
    {
        public int LotteryTimes = 0;
        //自动确定倒计时时间改为10
        private float autoEnsure = 10;

        private int mapId;
        /// <summary>
        /// Gifts shown on the result screen, in display order; both init methods append here and
        /// nothing in this class clears it, so it holds whatever earlier calls added.
        /// </summary>
        List<BattleAccounts.WinGift> list = new List<BattleAccounts.WinGift>();
        /// <summary>
        /// Star-goal texts for the assessment view, filled only for map ids 2 through 200 and left
        /// empty otherwise.
        /// </summary>
        private string targetStr0 = string.Empty;
        private string targetStr1 = string.Empty;
        private string targetStr2 = string.Empty;
        /// <summary>
        /// Copied from the reward response; ShowFrame plays the firework only when this is above 1.
        /// </summary>
        private int dropTimes;
        /// <summary>
        /// Points at the live frame between RegisterEvents and UnRegisteEvents, and is null outside
        /// that window.
        /// </summary>
        public static BattleAccountsFrame Instance = null;
        private bool showFlag;
        private int starNumb = 0;
        private int mineTime = 0;
        private int targetTime2 = 0;
        private int targetTime3 = 0;
        /// <summary>
        /// Makes the frame known to the GUI manager under "BattleAccounts" without showing it;
        /// ShowFrame does the showing.
        /// </summary>
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<BattleAccountsFrame>("BattleAccounts");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("BattleAccounts",false);
        }

        /// <summary>
        /// Binds the view's button event names to this frame's handlers; UnRegisteEvents must
        /// remove the same five names.
        /// </summary>
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("BattleAccounts_Ensure", BattleAccounts_Ensure);
            App.game.guiMgr.RegisterEvent("BattleAccounts_ClickItem", BattleAccounts_ClickItem);

            App.game.guiMgr.RegisterEvent("BattleAccounts_Knife", BattleAccounts_Knife);
            App.game.guiMgr.RegisterEvent("BattleAccounts_Star", BattleAccounts_Star);
            App.game.guiMgr.RegisterEvent("BattleAccounts_Reward", BattleAccounts_Reward);
            
            
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("BattleAccounts_Ensure");
            App.game.guiMgr.UnRegisterEvent("BattleAccounts_ClickItem");
            App.game.guiMgr.UnRegisterEvent("BattleAccounts_Knife");
            App.game.guiMgr.UnRegisterEvent("BattleAccounts_Star");
            App.game.guiMgr.UnRegisterEvent("BattleAccounts_Reward");
        }

        /// <summary>
        /// Loads reward state from the response without showing anything, so ShowFrame has to be
        /// called afterwards. The extra item, when present, is added before the regular list and is
        /// the only entry flagged extra. A Goods entry is kept only when s_item_info knows its id,
        /// while entries of any other type are always kept.
        /// </summary>
        public void InitFrameInfo(pve.RequestRewardResponse data)
        {
            starNumb = data.star;
            if (data.extra != null)
            {
                BattleAccounts.WinGift tmpGift = new BattleAccounts.WinGift();
                tmpGift.itemId = data.extra.item_id;
                tmpGift.itemType = (int)(data.extra.type);
                if (data.extra.type != ItemType.Goods || data.extra.type == ItemType.Goods && s_item_info.GetDataById(data.extra.item_id) != null)
                {
                    tmpGift.bgName = CommonTools.GetPackageQualityBg(tmpGift.itemId, 5);
                    tmpGift.iconName = CommonTools.GetPackageResIconName((int)(data.extra.type), data.extra.item_id);
                    tmpGift.itemName = CommonTools.GetPackageResName((int)(data.extra.type), data.extra.item_id);
                    tmpGift.numb = data.extra.num;
                    tmpGift.fragmentFlag = CommonTools.ItemIsFragment(tmpGift.itemId);
                    tmpGift.extra = true;
                    tmpGift.rare = CommonTools.GetPackageRareBg(tmpGift.itemId, 5);
                    list.Add(tmpGift);
                }
            }
            // A SaodangPackage entry uses quality background 0 and an empty rare background,
            // whatever its item id.
            for (int i = 0; i < data.list.Count; i++)
            {
                BattleAccounts.WinGift tmpGift = new BattleAccounts.WinGift();
                tmpGift.itemId = data.list[i].item_id;
                tmpGift.itemType = (int)(data.list[i].type);
                if (data.list[i].type == ItemType.SaodangPackage)
                {
                    //star reward should combine to one
                    tmpGift.bgName = CommonTools.GetPackageQualityBg(0, 5);
                    tmpGift.iconName = CommonTools.GetPackageResIconName((int)(data.list[i].type), data.list[i].item_id);
                    tmpGift.itemName = CommonTools.GetPackageResName((int)(data.list[i].type), data.list[i].item_id);
                    tmpGift.numb = data.list[i].num;
                    tmpGift.fragmentFlag = CommonTools.ItemIsFragment(0);
                    tmpGift.extra = false;
                    tmpGift.rare = string.Empty;
                    list.Add(tmpGift);
                }
                else
                {
                    if (data.list[i].type != ItemType.Goods || data.list[i].type == ItemType.Goods && s_item_info.GetDataById(data.list[i].item_id) != null)
                    {
                        tmpGift.bgName = CommonTools.GetPackageQualityBg(tmpGift.itemId, 5);
                        tmpGift.iconName = CommonTools.GetPackageResIconName((int)(data.list[i].type), data.list[i].item_id);
                        tmpGift.itemName = CommonTools.GetPackageResName((int)(data.list[i].type), data.list[i].item_id);
                        tmpGift.numb = data.list[i].num;
                        tmpGift.fragmentFlag = CommonTools.ItemIsFragment(tmpGift.itemId);
                        tmpGift.extra = false;
                        tmpGift.rare = CommonTools.GetPackageRareBg(tmpGift.itemId, 5);
                        list.Add(tmpGift);
                    }
                }
            }
            //多人pve地图

            s_pve_info.s_pve_info_data mapData = s_pve_info.GetDataById(data.map_id);
            // The goal field is split on commas and its last entry is parsed, so a goal of "3,7"
            // gives 7.
            string[] strArray = mapData.goal.Split(',');
            int goalId = int.Parse(strArray[strArray.Count() - 1]);
            mapId = data.map_id;
            // Only map ids 2 through 200 get goal texts; each takes the matching comma-separated
            // star_value entry as its argument, so star_value needs at least three entries here.
            if (mapId > 1 && mapId <= 200)
            {
                targetStr0 = App.game.multiLangMgr.GetText(mapData.text01, new string[] { mapData.star_value.Split(',')[0] });
                targetStr1 = App.game.multiLangMgr.GetText(mapData.text02, new string[] { mapData.star_value.Split(',')[1] });
                targetStr2 = App.game.multiLangMgr.GetText(mapData.text03, new string[] { mapData.star_value.Split(',')[2] });
            }
      
            dropTimes = data.drop_times;
            Debuger.LogError("drop " + data.drop_times);
        }
        
        /// <summary>
        /// Builds the gift list from the response, using the same type and Goods rules as
        /// InitFrameInfo but with no extra item, and then shows the frame at once.
        /// </summary>
        public void InitFrame(battle.PveRequestRewardResponse data)
        {
            for (int i = 0; i < data.list.Count; i++)
            {
                BattleAccounts.WinGift tmpGift = new BattleAccounts.WinGift();
                tmpGift.itemId = data.list[i].item_id;
                tmpGift.itemType = (int)(data.list[i].type);
                if (data.list[i].type == ItemType.SaodangPackage)
                {
                    //star reward should combine to one
                    tmpGift.bgName = CommonTools.GetPackageQualityBg(0, 5);
                    tmpGift.iconName = CommonTools.GetPackageResIconName((int)(data.list[i].type), data.list[i].item_id);
                    tmpGift.itemName = CommonTools.GetPackageResName((int)(data.list[i].type), data.list[i].item_id);
                    tmpGift.numb = data.list[i].num;
                    tmpGift.fragmentFlag = CommonTools.ItemIsFragment(0);
                    tmpGift.extra = false;
                    tmpGift.rare = string.Empty;
                    list.Add(tmpGift);
                }
                else
                {
                    if (data.list[i].type != ItemType.Goods || data.list[i].type == ItemType.Goods && s_item_info.GetDataById(data.list[i].item_id) != null)
                    {
                        tmpGift.bgName = CommonTools.GetPackageQualityBg(tmpGift.itemId, 5);
                        tmpGift.iconName = CommonTools.GetPackageResIconName((int)(data.list[i].type), data.list[i].item_id);
                        tmpGift.itemName = CommonTools.GetPackageResName((int)(data.list[i].type), data.list[i].item_id);
                        tmpGift.numb = data.list[i].num;
                        tmpGift.fragmentFlag = CommonTools.ItemIsFragment(tmpGift.itemId);
                        tmpGift.extra = false;
                        tmpGift.rare = CommonTools.GetPackageRareBg(tmpGift.itemId, 5);
                        list.Add(tmpGift);
                    }
                }
            }
          
            dropTimes = data.drop_times;
            ShowFrame();
                        Debuger.LogError("drop " + data.drop_times);
        }

        /// <summary>
        /// Shows the result view and picks what follows from the win flag, guide state, map id and
        /// drop count. For example, a win outside the guide on map 250 with dropTimes 2 shows the
        /// gift title and then the firework. A win on map 50 outside the guide shows only the
        /// assessment.
        /// </summary>
        public void ShowFrame()
        {
            //自动回收复活武器
            if (App.game.sceneMgr.State is PveSceneState && MsgPVE.g_MsgPveIsWin == false && ReviveFrame.Instance != null)
            {
                // After a loss in a PVE scene, any open revive window is closed before the result
                // view covers it.
                ReviveFrame.Instance.CloseReviveUI();
            }
            App.game.guiMgr.ShowFrame("BattleAccounts",false);
            BattleAccounts.Instance.Init(list, MsgPVE.g_MsgPveIsWin, starNumb);
            //副本最后界面
            if (App.game.sceneMgr.State is PveSceneState)
            {
                PveSceneState temp = App.game.sceneMgr.State as PveSceneState;
                // Map 1 hides both time displays by scaling them to zero.
                if (temp.MapID == 1)
                {
                    BattleAccounts.Instance.mineTimeObj.transform.localScale = Vector3.zero;
                    BattleAccounts.Instance.targetTimeObj.transform.localScale = Vector3.zero;

                }
            }
            showFlag = true;
            // Returns early, so the gift title and the firework are skipped while the star
            // assessment runs.
            if (MsgPVE.g_MsgPveIsWin == true && !App.game.guideMgr.isProcessing && mapId > 1 && mapId <= 200) //胜利 多人PVE
            {
                setassessinfo();
                return;
            }
            // During a running guide a win shows only the gift title, and the firework check below
            // is skipped.
            if (MsgPVE.g_MsgPveIsWin == true && App.game.guideMgr.isProcessing)
            {
                BattleAccounts.Instance.ShowGiftTitle();
                return;
            }
            if (MsgPVE.g_MsgPveIsWin == true)
            {
                BattleAccounts.Instance.ShowGiftTitle();
            }
            // Also reached after a loss, so a loss with more than one drop still plays the
            // firework.
            if (dropTimes > 1)
            {
                BattleAccounts.Instance.ShowFireWork();
            }
        }

		/// <summary>
		/// Registers and shows the assessment frame with the three goal texts and this run's three
		/// star results. It then merges those results into the local map record: a star already set
		/// stays set, and a newly earned one is set, so no star is ever cleared here.
		/// </summary>
		private void setassessinfo(){
			App.game.guiMgr.RegisterFrame<AssessFrame>("assess");
			assessview.instance.setStarDesc(new string[]{targetStr0,targetStr1,targetStr2});
			App.game.guiMgr.ShowFrame("assess", false);
			assessview.instance.Play_assessUI(PveSceneState.contentstar_value1,PveSceneState.contentstar_value2,PveSceneState.contentstar_value3);
			
			// Dec_Maplist gives the head map that owns this map id, and the star flags live in
			// that head map's ordinary_maplist entry.
			SinglePVEUserData.MapIndex index=App.game.localUserData.SinglePveData.Dec_Maplist[this.mapId];
			if( App.game.localUserData.SinglePveData.SingleMapInfo[index.HeadMapId].ordinary_maplist[this.mapId].star1||
			   PveSceneState.contentstar_value1){
				App.game.localUserData.SinglePveData.SingleMapInfo[index.HeadMapId].ordinary_maplist[this.mapId].star1=true;
			}
			if( App.game.localUserData.SinglePveData.SingleMapInfo[index.HeadMapId].ordinary_maplist[this.mapId].star2||
			   PveSceneState.contentstar_value2){
				App.game.localUserData.SinglePveData.SingleMapInfo[index.HeadMapId].ordinary_maplist[this.mapId].star2=true;
			}
			if( App.game.localUserData.SinglePveData.SingleMapInfo[index.HeadMapId].ordinary_maplist[this.mapId].star3||
			   PveSceneState.contentstar_value3){
				App.game.localUserData.SinglePveData.SingleMapInfo[index.HeadMapId].ordinary_maplist[this.mapId].star3=true;
			}
		}

        /// <summary>
        /// Closes and unregisters this frame before choosing the exit route. The tutorial scene
        /// goes through the boss talk chain, which ends in LeaveMap, and every other scene goes
        /// through checkOutMapTalk.
        /// </summary>
        private void BattleAccounts_Ensure(string msg)
        {
            ReturnVillage();
            if (App.game.sceneMgr.State.GetSceneName() == "obsidian_xinshouyindao")
            {
                createBossDeadTalk();
                return;
            }
            checkOutMapTalk();
        }

        /// <summary>
        /// set itmeescription
        /// </summary>
        /// <param name="msg"></param>
        private void BattleAccounts_ClickItem(string msg)
        {
            // msg carries three comma-separated integers: item id, index into the view's gift
            // objects, and a value passed on to the tooltip. For example, "1001,2,0" anchors the
            // tip for item 1001 at the third gift object.
            int itemId = int.Parse(msg.Split(',')[0]);
            int itemIndex = int.Parse(msg.Split(',')[1]);
            int itemInfo = int.Parse(msg.Split(',')[2]);
            ToolTipsMgr.Instance.CreateItemTips(itemId, BattleAccounts.Instance.giftObjList[itemIndex].transform.position, itemInfo);
        }

        /// <summary>
        /// Closes the frame and then drops its registration.
        /// </summary>
        public static void ReturnVillage()
        {
            App.game.guiMgr.CloseFrame("BattleAccounts");
            UnRegister();
        }

        /// <summary>
        /// After a PVE win with SinglePveMapMgr.isSelect set, leaving depends on the task manager:
        /// LeaveMap is called here only when CheckMapOutTalk returns false. In every other case the
        /// player leaves at once.
        /// </summary>
        static private void checkOutMapTalk()
        {
            if (App.game.sceneMgr.State is PveSceneState && MsgPVE.g_MsgPveIsWin && SinglePveMapMgr.isSelect)
            {
                if (TaskMgr.Instance.CheckMapOutTalk(((PveSceneState)App.game.sceneMgr.State).DuplicateId,
                    ((PveSceneState)App.game.sceneMgr.State).MapID,
                    -10) == false)
                {
                    LeaveMap();
                }
            }
            else
            {
                LeaveMap();
            }
        }
        /// <summary>
        /// Loads the win or lose clip and puts it on the AudioSource of the object named "main"
        /// with looping off.
        /// </summary>
        public override void Start()
        {
            base.Start();
            stopAllActions();
            AudioClip curClip = null;
            if (MsgPVE.g_MsgPveIsWin)
            {
                curClip = Resources.Load("ui_shengli") as AudioClip;
            }
            else
            {
                curClip = Resources.Load("ui_shibai") as AudioClip;
            }

            AudioSource tmp_as = GameObject.Find("main").GetComponent<AudioSource>();
            tmp_as.loop = false;
            tmp_as.clip = curClip;

            // Turning an already enabled source off and on again restarts it with the new clip,
            // provided play-on-awake is set on that source. A disabled source is left silent.
            if (tmp_as.enabled == true)
            {
                tmp_as.enabled = false;
                tmp_as.enabled = true;
            }
        }

        private void stopAllActions()
        {
           
        }
        /// <summary>
        /// The three handlers below only play the menu sound keyed by their own name.
        /// </summary>
        void BattleAccounts_Knife(string msg)
        {
            App.game.guiMgr.PlayMenuSound("BattleAccountsKinfe");
        }

        void BattleAccounts_Star(string msg)
        {
            App.game.guiMgr.PlayMenuSound("BattleAccountsStar");
        }

        void BattleAccounts_Reward(string msg)
        {
            App.game.guiMgr.PlayMenuSound("BattleAccounts_Reward");
        }
        

        /// <summary>
        /// boss死亡结算 开启剧情
        /// </summary>
        public static void createBossDeadTalk()
        {
            TaskTalkFrame.Register();
            App.game.guiMgr.ShowFrame("TaskTalk", false);
            TaskTalkFrame.Instance.ClearTalks();
            string s = "14040|14041|14042|14043|14044,14045|14046|14047|14048|14049|14050,14051|14052|14053|14054|14055,14056|14057|14058|14059|14060|14061";
            string[] s2 = s.Split(',');
            int index = 0;
            if (s2.Length > 1)
            {
                index = App.game.localUserData.Career - 1;
            }
            string[] s1 = s2[index].Split('|');
            foreach (string str in s1)
            {
                TaskTalkFrame.Instance.AddTalk(Convert.ToInt32(str));
            }

            TaskTalkFrame.Instance.InitTalk();
            TaskTalkFrame.Instance.finishTalk = showTalkCustom;
        }

        /// <summary>
        /// 显示自定义对话
        /// </summary>
        public static void showTalkCustom()
        {
            TalkCustomFrame.Register();
            App.game.guiMgr.ShowFrame("TalkCustom", false);
            TalkCustomFrame.Instance.setEvent("TalkCustom_Finish", String.Empty);

            TalkCustomFrame.Instance.finishTalk = createLeaveSceneTalk;
        }



        /// <summary>
        /// 生成离开场景 新手引导
        /// </summary>
        public static void createLeaveSceneTalk()
        {
            TaskTalkFrame.Register();
            App.game.guiMgr.ShowFrame("TaskTalk",false);
            TaskTalkFrame.Instance.ClearTalks();
            string s = "14062|14063|14064|14065|14066|14067|14068|14069|14070|14071|14072|14073|14074|14075|14076|14077|14078|14079|14080|14081|14082|14083|14084|14085|14086|14087|14088|14089|14090|14091|14092|14093|14094|14095|14096|14097|14098|14099|14100|14101|14102|14103|14104|14105|14106,14062|14063|14064|14065|14066|14067|14068|14069|14070|14071|14072|14073|14074|14075|14076|14077|14078|14079|14080|14081|14082|14083|14084|14085|14086|14087|14088|14089|14090|14091|14092|14093|14094|14095|14096|14097|14098|14099|14100|14101|14102|14103|14104|14105|14106,14062|14063|14064|14065|14066|14067|14068|14069|14070|14071|14072|14073|14074|14075|14076|14077|14078|14079|14080|14081|14082|14083|14084|14085|14086|14087|14088|14089|14090|14091|14092|14093|14094|14095|14096|14097|14098|14099|14100|14101|14102|14103|14104|14105|14106,14062|14063|14064|14065|14066|14067|14068|14069|14070|14071|14072|14073|14074|14075|14076|14077|14078|14079|14080|14081|14082|14083|14084|14085|14086|14087|14088|14089|14090|14091|14092|14093|14094|14095|14096|14097|14098|14099|14100|14101|14102|14103|14104|14105|14106";
            string[] s2 = s.Split(',');
            int index = 0;
            if (s2.Length > 1)
            {
                index = App.game.localUserData.Career - 1;
            }
            string[] s1 = s2[index].Split('|');
            foreach (string str in s1)
            {
                TaskTalkFrame.Instance.AddTalk(Convert.ToInt32(str));
            }
            
            TaskTalkFrame.Instance.InitTalk();
            TaskTalkFrame.Instance.finishTalk = LeaveMap;
        }

        /// <summary>
        /// 离开场景
        /// </summary>
        public static void LeaveMap()
        {
            if ((App.game.sceneMgr.State is PveSceneState && (App.game.sceneMgr.State as PveSceneState).isSingle))
            {
                MsgPVE.SendLeaveRoom(true);
            }
            else if (App.game.sceneMgr.State is PveSceneState)
            {
                MsgPVE.SendLeaveRoom(false);
            }
            else if (App.game.sceneMgr.State is SamsaraSceneState)
            {
                MsgSamsara.SendLeaveRoom(false);
            }
            else if (App.game.sceneMgr.State is PassSceneState)
            {
                MsgPass.SendLeave(false);
            }
        }
    }
}
