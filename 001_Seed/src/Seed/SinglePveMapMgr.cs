/*
 * Drives the single-player PVE map screen. ShowMap builds the map view from the s_singlepve_info
 * table and the player's progress for that map. ShowInfo fills the detail panel for one pass, and
 * Sweep and Challenge check play counts, stamina and VIP rights before sending a request. ShowMap
 * must run first, because the mapId it sets picks the progress record that every pass method
 * reads. ShowInfo likewise sets passId, which UpdateInfoUIValue, UpdateStamina, Sweep and
 * Challenge use. Results go to the SinglePveMap and SinglePveMapInfo singletons, and labels carry
 * color tags such as [ff0000]...[-].
 */
using System;
using System.Collections.Generic;
using Seed;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Lazily created singleton. DestorySinglePveMapMgr drops it, so the next Instance access
    /// starts with zeroed instance fields, while the static fields keep their values.
    /// </summary>
    class SinglePveMapMgr
    {
        /// <summary>
        /// Map last shown, set by ShowMap. Every pass method uses it as the key into
        /// SinglePveData.SingleMapInfo.
        /// </summary>
        public int mapId = 0;
        /// <summary>
        /// Pass whose detail panel is open, set by ShowInfo. The static PassId holds the same value
        /// and outlives DestorySinglePveMapMgr.
        /// </summary>
        public int passId = 0;
        public static int PassId = 0;
        public static int selectID;//选择发起战斗pveID
        public static bool isSelect = false;//是否默认打开选择框
        
        private static SinglePveMapMgr instance = null;
        
        public static SinglePveMapMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SinglePveMapMgr();
                }
                return instance;
            }
        }

        public static void DestorySinglePveMapMgr()
        {
            instance = null;
        }

        /// <summary>
        /// Pass and map remembered from the first ShowMap call with a nonzero pveMapId. While
        /// SelectPassID is nonzero it is not overwritten, and reopening that map reselects that
        /// pass.
        /// </summary>
        private int SelectPassID = 0;
        private int SelectMapID = 0;
        /// <summary>
        /// Id of the first VIP row with pve_sweep 1, found by ShowInfo and quoted in the tip when a
        /// multi-sweep is refused.
        /// </summary>
        private int sweepNTimePrivilegedLv = 0;
        
        /// <summary>
        /// Star reward tier last shown by ShowStarGiftPop.
        /// </summary>
        public int selectedLevel;

        public bool IsChallenge = false;

        public void ShowMap(int id, int pveMapId = 0)
        {
            // Reopening the remembered map restores its remembered pass and overrides the
            // argument. For example, after ShowMap(3, 305), a later ShowMap(3) selects 305 again.
            if (id == SelectMapID)
            {
                pveMapId = SelectPassID;
            }

            // While the guide is running, the saved current map is left unchanged.
            if (!App.game.guideMgr.isProcessing)
                App.game.localUserData.SinglePveData.curMapId = id;

            mapId = id;
            s_singlepve_info.s_singlepve_info_data singlePveData = s_singlepve_info.GetDataById(id);

            string mapChapter = App.game.multiLangMgr.GetText(singlePveData.ChapterName);
            string mapName = App.game.multiLangMgr.GetText(singlePveData.mapName);
            string currentBgName = singlePveData.mapIcon;

            string preBgName = string.Empty;
            // Neighbour lookups assume map ids run without gaps from 1 to GetDataCount(). Map 1
            // has no previous background and the last map has no next one, so those names stay
            // empty.
            if (id > 1)
            {
                preBgName = s_singlepve_info.GetDataById(id - 1).mapIcon;
            }

            string afterBgName = string.Empty;
            if (id < s_singlepve_info.GetDataCount())
            {
                afterBgName = s_singlepve_info.GetDataById(id + 1).mapIcon;
            }

            bool preArrow = false;
            if (id > 1)
            {
                preArrow = true;
            }

            bool afterArrow = false;
            bool isLock = false;


            // The right arrow shows only when the next map is open. A closed next map shows the
            // lock instead, and on the last map neither appears.
            if (id < s_singlepve_info.GetDataCount())
            {
                if (App.game.localUserData.SinglePveData.CurrentSingleMapIsOpen(id + 1))
                {
                    afterArrow = true;
                }
                else
                {
                    isLock = true;
                }
            }

            List<SinglePveMapUIInfo.MapItem> mapItem = GetPveMapItemList(id, pveMapId);

            SinglePveMap.Instance.InitMap(id, mapChapter, mapName, currentBgName, preBgName, afterBgName, preArrow, afterArrow, isLock, mapItem);
            SinglePveMap.Instance.UpdateResStamina(App.game.localUserData.Stamina);
            // The gold label shows blue and red diamonds added together and cast to int.
            SinglePveMap.Instance.UpdateResGold((int)(App.game.localUserData.Diaminds_Blue + App.game.localUserData.Diaminds_Red));

            #region 是否打开默认选择框
            // Selection state is recomputed on every ShowMap. The first preselected item triggers
            // its enter-talk check and stops map dragging.
            isSelect = false;

            foreach (SinglePveMapUIInfo.MapItem item in mapItem)
            {
                if (item.isSelect)
                {
                    isSelect = true;
                    
                    TaskMgr.Instance.CheckMapEnterTalk(item.id, item.id,-10);
                    
                    SinglePveMap.Instance.CanDrag = false;
                    break;
                }

            }
            #endregion

            UpdateStarBox(id);

            // Only the first nonzero pveMapId is remembered until the instance is dropped.
            if (pveMapId != 0 && SelectPassID == 0)
            {
                if (CommonTools.PVEFightCondition(pveMapId)) { }//检查战斗条件
                SelectPassID = pveMapId;
                SelectMapID = id;
            }
        }

        /// <summary>
        /// Item order comes from the comma-separated maps field of the map's table row: maps[i] is
        /// parsed into a key of ordinary_maplist. The loop runs once per ordinary_maplist entry, so
        /// maps needs at least that many entries.
        /// </summary>
        private List<SinglePveMapUIInfo.MapItem> GetPveMapItemList(int mapId, int pveMapId = 0)
        {
            List<SinglePveMapUIInfo.MapItem> result = new List<SinglePveMapUIInfo.MapItem>();

            string[] maps = s_singlepve_info.GetDataById(mapId).maps.Split(',');
            for (int i = 0; i < App.game.localUserData.SinglePveData.SingleMapInfo[mapId].ordinary_maplist.Count; i++)
            {
                SinglePVEUserData.MapInfo mapinfo = App.game.localUserData.SinglePveData.SingleMapInfo[mapId].ordinary_maplist[int.Parse(maps[i])];

                SinglePveMapUIInfo.MapItem item = new SinglePveMapUIInfo.MapItem();
                item.id = mapinfo.mapId;
                s_pve_info.s_pve_info_data pveData = s_pve_info.GetDataById(item.id);

                item.mapPosition = mapinfo.position;

                item.passName = string.Empty;
                if (pveData.typeDescribe != 0)
                {
                    item.passName = App.game.multiLangMgr.GetText(pveData.typeDescribe);
                }


                item.starNumb = mapinfo.stars;

                if ((item.star1 || item.star2 || item.star3))
                {
                    item.isActive = true;
                }
                else
                {
                    // Else branch: whether the pass is active comes from
                    // CommonTools.PVEFightCondition for the pass id.
                    item.isActive = CommonTools.PVEFightCondition(item.id);
                }

                // ShowMap's scan picks up this flag to open the selection box and stop dragging.
                if (item.id == pveMapId)
                {
                    item.isSelect = true;
                }

                item.passType = pveData.type;

                // mapIcon holds comma-separated names, index 0 for active passes and index 1 for
                // inactive ones. For active passes the background follows challegeLevel: 0 and 1
                // share pve_box_01, 2 and 3 get their own, and any other value leaves bgName
                // unassigned.
                if (item.isActive)
                {
                    item.iconName = pveData.mapIcon.Split(',')[0];
                    if (mapinfo.challegeLevel == 0 || mapinfo.challegeLevel == 1)
                    {
                        item.bgName = "pve_box_01";
                    }
                    else if (mapinfo.challegeLevel == 2)
                    {
                        item.bgName = "pve_box_02";
                    }
                    else if (mapinfo.challegeLevel == 3)//挑战flag，钻石
                    {
                        item.bgName = "pve_box_03";
                    }
                }
                else
                {
                    item.iconName = pveData.mapIcon.Split(',')[1];
                    item.bgName = "pve_box_01_cool";
                }

                item.star1 = mapinfo.star1;
                item.star2 = mapinfo.star2;
                item.star3 = mapinfo.star3;

                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// drap_level 0, 1 and 2 take the threshold from level1_stars, level2_stars and
        /// level3_stars. Level 3, or any other value, needs 0. For example, drap_level 1 with
        /// level2_stars 30 passes the earned stars and 30 to UpdateBox.
        /// </summary>
        public void UpdateStarBox(int id)
        {
            s_singlepve_info.s_singlepve_info_data singlePveData = s_singlepve_info.GetDataById(id);
            int curStars = App.game.localUserData.SinglePveData.SingleMapInfo[id].totoal_stars;
            int level = App.game.localUserData.SinglePveData.SingleMapInfo[id].drap_level;
            int maxLevel = App.game.localUserData.SinglePveData.SingleMapInfo[id].drap_max_level;
            int needStars = 0;

            if (level == 0)
            {
                needStars = singlePveData.level1_stars;
            }
            else if (level == 1)
            {
                needStars = singlePveData.level2_stars;
            }
            else if (level == 2)
            {
                needStars = singlePveData.level3_stars;
            }
            else if (level == 3)
            {
                needStars = 0;
            }

            // The last argument is true while the player's level is below the
            // guide_map_star_reward config value.
            SinglePveMap.Instance.UpdateBox(curStars, level, needStars, maxLevel, App.game.localUserData.Level <
                int.Parse(SysDef.GetConfig("guide_map_star_reward")) ? true : false);

        }

        /// <summary>
        /// Needs mapId from ShowMap, because the pass record is read from that map's
        /// ordinary_maplist using the pass id as key.
        /// </summary>
        public void ShowInfo(int id)
        {
            passId = id;
            PassId = passId;
            s_pve_info.s_pve_info_data pveData = s_pve_info.GetDataById(id);
            SinglePVEUserData.MapInfo mapinfo = null;
            mapinfo = App.game.localUserData.SinglePveData.SingleMapInfo[mapId].ordinary_maplist[id];
            string passName = App.game.multiLangMgr.GetText(pveData.mapName);

            //判断英雄推荐挑战
            bool isHernoMatch = false;
            // The recommended challenge shows only when all of these hold: the player level
            // reaches pve_challenge_level, challegeLevel is below 3, the pass has at least one
            // star, and both star2Drop and star3Drop are nonzero.
            if (App.game.localUserData.Level >= int.Parse(SysDef.GetConfig("pve_challenge_level")) && mapinfo.challegeLevel < 3 && mapinfo.stars > 0 && pveData.star2Drop != 0 && pveData.star3Drop != 0)
            {
                isHernoMatch = true;
            }


            string stamina = string.Empty;

            // Shows cost/current, with current in red when it is below the cost. For example, cost
            // 6 with 4 stamina gives 6/[ff0000]4[-].
            if (pveData.costStamina <= App.game.localUserData.Stamina)
            {
                stamina = pveData.costStamina.ToString() + "/" + App.game.localUserData.Stamina.ToString();
            }
            else
            {
                stamina = pveData.costStamina.ToString() + "/[ff0000]" + App.game.localUserData.Stamina.ToString() + "[-]";
            }

            string needFightNumb = pveData.fight_number.ToString();

            #region 战斗力颜色
            // Required power is colored by its ratio to the player's CombatPower: above 70% up to
            // 100% green, up to 120% yellow, up to 140% orange, and above 140% red. At 70% or less
            // it stays uncolored. For example, power 1000 against 1300 required is orange.
            if (pveData.fight_number > App.game.localUserData.CombatPower * 0.7f
                && pveData.fight_number <= App.game.localUserData.CombatPower)
            {
                needFightNumb = "[4eff00]" + needFightNumb + "[-]";
            }
            else if (pveData.fight_number > App.game.localUserData.CombatPower
                && pveData.fight_number <= App.game.localUserData.CombatPower * 1.2f)
            {
                needFightNumb = "[ffea00]" + needFightNumb + "[-]";
            }
            else if (pveData.fight_number > App.game.localUserData.CombatPower * 1.2f
                && pveData.fight_number <= App.game.localUserData.CombatPower * 1.4f)
            {
                needFightNumb = "[ff7800]" + needFightNumb + "[-]";
            }
            else if (pveData.fight_number > App.game.localUserData.CombatPower * 1.4f)
            {
                needFightNumb = "[ff0018]" + needFightNumb + "[-]";
            }
            #endregion


            string challengeNumb = string.Empty;
            // The remaining/limit count appears only when playTimesB is nonzero. Here and in Sweep
            // and Challenge, a zero limit means no count is shown or checked.
            if (mapinfo.playTimesB != 0)
            {
                if (mapinfo.playTimes != 0)
                {
                    challengeNumb = mapinfo.playTimes.ToString() + "/" + mapinfo.playTimesB.ToString();
                }
                else
                {
                    challengeNumb = "[ff0000]0[-]/" + mapinfo.playTimesB.ToString();
                }
            }
            string freeSweepTimes = App.game.localUserData.SinglePveData.sweep_freetimes.ToString();

            // display_drop_itemId is parsed as the drop packet id for the reward list.
            List<SinglePveMapUIInfo.MapInfoItem> infoItem = GetPveMapInfoItemList(int.Parse(pveData.display_drop_itemId));

            List<SinglePveMapUIInfo.MapInfoItem> starPloyItem = null;
            string starGetDes = string.Empty;
            // When challegeLevel is below 2, the star2 reward shows as not obtained with text
            // 700369; otherwise it shows as obtained with 700370. The star3 reward always shows as
            // not obtained.
            if (isHernoMatch)
            {
                starPloyItem = new List<SinglePveMapUIInfo.MapInfoItem>();
                if (mapinfo.challegeLevel < 2)
                {
                    starGetDes = App.game.multiLangMgr.GetText(700369);
                    starPloyItem.Add(GetPveMapInfoStarItem(pveData.star2Drop,false));
                }
                else
                {
                    starGetDes = App.game.multiLangMgr.GetText(700370);
                    starPloyItem.Add(GetPveMapInfoStarItem(pveData.star2Drop,true));
                }
                starPloyItem.Add(GetPveMapInfoStarItem(pveData.star3Drop,false));
            }

            int goal = int.Parse(pveData.goal.Split(',')[pveData.goal.Split(',').Length - 1]);

            // star_value needs at least three comma-separated values, one inserted into each star
            // condition text.
            string starGetOne = App.game.multiLangMgr.GetText(pveData.text01, new string[] { pveData.star_value.Split(',')[0] });
            string starGetTwo = App.game.multiLangMgr.GetText(pveData.text02, new string[] { pveData.star_value.Split(',')[1] });
            string starGetThree = App.game.multiLangMgr.GetText(pveData.text03, new string[] { pveData.star_value.Split(',')[2] });

            SinglePveMapInfo.Instance.Init(isHernoMatch, starGetDes, passName, stamina, challengeNumb, freeSweepTimes,
                needFightNumb, infoItem, starPloyItem, starGetOne, starGetTwo, starGetThree,
                mapinfo.star1, mapinfo.star2, mapinfo.star3);

            // Sweep controls show only when all three stars are earned. pve_sweep_muilt_number is
            // the multi-sweep count on the button, the same value Sweep uses.
            if (mapinfo.star1 && mapinfo.star2 && mapinfo.star3)
            {
                SinglePveMapInfo.Instance.UpdateSweepTra(true);
                int n = int.Parse(SysDef.GetConfig("pve_sweep_muilt_number"));
                SinglePveMapInfo.Instance.UpdateSweepButtonUITimes(n);
            }
            else
            {
                SinglePveMapInfo.Instance.UpdateSweepTra(false);
            }

            // Setting i to the count ends the loop at the first match. If no row matches, the
            // earlier value stays.
            for (int i = 0; i < s_vip_info.GetDataCount(); i++)
            {
                if (s_vip_info.GetDataById(i).pve_sweep == 1)
                {
                    sweepNTimePrivilegedLv = s_vip_info.GetDataById(i).id;
                    i = s_vip_info.GetDataCount();
                }
            }

            UpdateInfoUIValue();
        }

        /// <summary>
        /// pbId is a drop packet id. Its data string holds entries separated by ';', each in the
        /// form type,id,count. For example, "1,2001,5;3,40,1" gives two items. The quality
        /// background takes id before type.
        /// </summary>
        private List<SinglePveMapUIInfo.MapInfoItem> GetPveMapInfoItemList(int pbId)
        {
            List<SinglePveMapUIInfo.MapInfoItem> result = new List<SinglePveMapUIInfo.MapInfoItem>();

            string[] packEntries = CommonTools.GetDropPacketData(pbId).Split(';');

            for (int i = 0; i < packEntries.Length; i++)
            {
                int type = int.Parse(packEntries[i].Split(',')[0]);
                int id = int.Parse(packEntries[i].Split(',')[1]);
                int numb = int.Parse(packEntries[i].Split(',')[2]);

                SinglePveMapUIInfo.MapInfoItem item = new SinglePveMapUIInfo.MapInfoItem();
                item.itemId = id;
                item.itemType = type;
                item.iconName = CommonTools.GetPackageResIconName(type, id);
                item.itemName = CommonTools.GetPackageResName(type, id);
                item.bgName = CommonTools.GetPackageQualityBg(id, type);
                item.numb = numb;
                item.fragmentFlag = CommonTools.ItemIsFragment(id);
                
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Builds one reward item from a s_drop_packet_info row whose packet is type,id,count. The
        /// quality background uses a fixed 5 instead of the packet type, and isGet marks the reward
        /// as already obtained.
        /// </summary>
        private SinglePveMapUIInfo.MapInfoItem GetPveMapInfoStarItem(int dropId,bool isGet = false)
        {
            s_drop_packet_info.s_drop_packet_info_data drop = s_drop_packet_info.GetDataById(dropId);

            SinglePveMapUIInfo.MapInfoItem item = new SinglePveMapUIInfo.MapInfoItem();

            int type = int.Parse(drop.packet.Split(',')[0]);
            item.itemType = type;
            item.itemId = int.Parse(drop.packet.Split(',')[1]);
            int numb = int.Parse(drop.packet.Split(',')[2]);

            item.iconName = CommonTools.GetPackageResIconName(type, item.itemId);
            item.itemName = CommonTools.GetPackageResName(type, item.itemId);
            item.bgName = CommonTools.GetPackageQualityBg(item.itemId, 5);
            item.numb = numb;
            item.isGet = isGet;
            item.fragmentFlag = CommonTools.ItemIsFragment(item.itemId);

            return item;
        }

        /// <summary>
        /// Refreshes only the challenge count label, showing the remaining count in red when it is
        /// zero. Nothing changes when playTimesB is zero. Relies on mapId and passId from ShowMap
        /// and ShowInfo.
        /// </summary>
        public void UpdateInfoUIValue()
        {
            s_pve_info.s_pve_info_data pveData = s_pve_info.GetDataById(passId);
            SinglePVEUserData.MapInfo mapinfo = null;

            mapinfo = App.game.localUserData.SinglePveData.SingleMapInfo[mapId].ordinary_maplist[passId];

            if (pveData == null) return;

            //挑战次数
            if (mapinfo.playTimesB == 0)
            {
            }
            else
            {
                if (mapinfo.playTimes == 0)
                {
                    SinglePveMapInfo.Instance.UpdatechallengeNumb("[ff0000]" + mapinfo.playTimes.ToString() + "[-]/" + mapinfo.playTimesB.ToString());
                }
                else
                {
                    SinglePveMapInfo.Instance.UpdatechallengeNumb(mapinfo.playTimes.ToString() + "/" + mapinfo.playTimesB.ToString());
                }
            }
        }

        /// <summary>
        /// Refreshes only the stamina label, in the same cost/current format as ShowInfo, for
        /// stamina changes while the panel is open.
        /// </summary>
        public void UpdateStamina()
        {
            s_pve_info.s_pve_info_data pveData = s_pve_info.GetDataById(passId);

            string stamina = string.Empty;

            if (pveData.costStamina <= App.game.localUserData.Stamina)
            {
                stamina = pveData.costStamina.ToString() + "/" + App.game.localUserData.Stamina.ToString();
            }
            else
            {
                stamina = pveData.costStamina.ToString() + "/[ff0000]" + App.game.localUserData.Stamina.ToString() + "[-]";
            }

            SinglePveMapInfo.Instance.staminaLab.text = stamina;

        }

        /// <summary>
        /// Checks run in order, and the first failure shows a tip and returns. They are: VIP right
        /// for a multi-sweep, at least one star, enough remaining plays when a limit exists, and
        /// stamina for all runs. Too little stamina opens the stamina purchase instead. For
        /// example, cost 6 with nTimes 10 needs 60 stamina.
        /// </summary>
        public void Sweep(bool once)
        {
            s_pve_info.s_pve_info_data pveData = s_pve_info.GetDataById(passId);

            int nTimes = 1;
            if (!once)
            {
                nTimes = int.Parse(SysDef.GetConfig("pve_sweep_muilt_number"));
            }


            if (!once && s_vip_info.GetDataById(App.game.localUserData.Vip).pve_sweep == 0)//判断vip是否可以进行N次扫荡
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700365, new string[] { sweepNTimePrivilegedLv.ToString() }));
                return;
            }

            if (App.game.localUserData.SinglePveData.SingleMapInfo[mapId].ordinary_maplist[passId].stars <= 0)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700363));//最少通关一次该关卡，才能进行扫荡。
                return;
            }

            if (App.game.localUserData.SinglePveData.SingleMapInfo[mapId].ordinary_maplist[passId].playTimesB > 0 &&
                App.game.localUserData.SinglePveData.SingleMapInfo[mapId].ordinary_maplist[passId].playTimes < nTimes)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700364));//没有挑战次数不可以进行扫荡。
                return;
            }

            if (App.game.localUserData.Stamina < pveData.costStamina * nTimes)
            {
                MsgProfile.SendFindStaminaBuy(true);
                return;
            }

            // The button is locked only after every check passes, so a refused sweep leaves it
            // usable.
            SinglePveMapInfoFrame.Instance.sweepButtonProtectionLock = true;            

            // The second argument is 0 for a single sweep and 1 for a multi-sweep; the run count
            // itself is not sent.
            if (once)
            {
                MsgPVE.SendSweep(passId, 0);
            }
            else
            {
                MsgPVE.SendSweep(passId ,1);
            }
        }

        /// <summary>
        /// Needs at least one remaining play when a limit exists, and stamina for one run. Too
        /// little stamina opens the purchase prompt instead of sending.
        /// </summary>
        public void Challenge()
        {
            if (App.game.localUserData.SinglePveData.SingleMapInfo[mapId].ordinary_maplist[passId].playTimesB > 0 && App.game.localUserData.SinglePveData.SingleMapInfo[mapId].ordinary_maplist[passId].playTimes <= 0)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700364));//没有挑战次数
                return;
            }

            s_pve_info.s_pve_info_data pveData = s_pve_info.GetDataById(passId);
            //判断玩家当前体力是否可以进行本次pve
            if (App.game.localUserData.Stamina < pveData.costStamina)
            {

                CommonBuyFrame.ShowTips(App.game.multiLangMgr.GetText(21000264), App.game.multiLangMgr.GetText(21000268), "stamina");
                return;
            }

            MsgPVE.SendCreateSingleMap(passId, false);
        }

        /// <summary>
        /// A tier equal to drap_max_level closes the popup instead. Tiers 0, 1 and 2 read their
        /// threshold and comma-separated drop ids from level1 to level3, and each drop's packet is
        /// read as type,id,count.
        /// </summary>
        public void ShowStarGiftPop(int selectLevel)
        {
            if (selectLevel == App.game.localUserData.SinglePveData.SingleMapInfo[mapId].drap_max_level)
            {
                CloseStarGiftPop();
                return;
            }

            selectedLevel = selectLevel;

            s_singlepve_info.s_singlepve_info_data singlePveData = s_singlepve_info.GetDataById(mapId);

            int needStars = 0;
            string drop = string.Empty;

            if (selectLevel == 0)
            {
                needStars = singlePveData.level1_stars;
                drop = singlePveData.level1_drops;
            }
            else if (selectLevel == 1)
            {
                needStars = singlePveData.level2_stars;
                drop = singlePveData.level2_drops;
            }
            else if (selectLevel == 2)
            {
                needStars = singlePveData.level3_stars;
                drop = singlePveData.level3_drops;
            }

            List<SinglePveMapUIInfo.StarGift> starGiftItems = new List<SinglePveMapUIInfo.StarGift>();

            for (int i = 0; i < drop.Split(',').Length; i++)
            {
                int dropId = int.Parse(drop.Split(',')[i]);

                int type = int.Parse(s_drop_packet_info.GetDataById(dropId).packet.Split(',')[0]);
                int id = int.Parse(s_drop_packet_info.GetDataById(dropId).packet.Split(',')[1]);

                SinglePveMapUIInfo.StarGift item = new SinglePveMapUIInfo.StarGift();
                item.iconName = CommonTools.GetPackageResIconName(type, id);
                item.itemId = id;
                item.itemType = type;
                item.itemName = CommonTools.GetPackageResName(type, id);
                item.bgName = CommonTools.GetPackageQualityBg(id, 5);
                item.fragmentFlag = CommonTools.ItemIsFragment(id);
                item.numb = int.Parse(s_drop_packet_info.GetDataById(dropId).packet.Split(',')[2]);

                starGiftItems.Add(item);
            }

            int curStars = App.game.localUserData.SinglePveData.SingleMapInfo[mapId].totoal_stars;

            bool isGet = false;
            bool btnArrowLeft = false;
            bool btnArrowRight = false;

            // Arrows appear only while the tier's threshold is not reached: left when the tier is
            // above drap_level, right when it is below drap_max_level - 1. For example, with
            // drap_level 0 and drap_max_level 3, tier 1 shows both arrows and tier 2 only the left
            // one.
            if (curStars >= needStars) { isGet = true; }

            if (!isGet)
            {
                if (selectLevel > App.game.localUserData.SinglePveData.SingleMapInfo[mapId].drap_level)
                {
                    btnArrowLeft = true;
                }

                if (selectLevel < App.game.localUserData.SinglePveData.SingleMapInfo[mapId].drap_max_level - 1)
                {
                    btnArrowRight = true;
                }
            }

            SinglePveMap.Instance.SetStarBoxEnabled(true);
            SinglePveMap.Instance.starGiftPop.SetInfo(starGiftItems, isGet, btnArrowLeft, btnArrowRight, needStars);
            // The starNeed label is overwritten with text 5598, formatted with the threshold.
            SinglePveMap.Instance.starGiftPop.starNeed.text = App.game.multiLangMgr.GetText(5598, new string[] { needStars.ToString() });
        }

        public void CloseStarGiftPop()
        {
            SinglePveMap.Instance.SetStarBoxEnabled(false);
        }
    }
}
