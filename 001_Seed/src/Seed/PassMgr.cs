/*
 * Builds the pass (stage-climb) screen from a server CrossInfo message and answers clicks on its
 * map. Init copies the opponent and the local player, with their pets, into private Avatar
 * snapshots, stores the current stage, box and reset counts, then hands the map lists to
 * Pass.Instance and calls PassFrame.Instance.InitEnd. GetMapPassUIInfo and GetMapBoxUIInfo read
 * curPassId and curBoxId, so those fields must be set before either runs. ShowReward advances
 * curBoxId, and ClickMapButton compares curBoxId with curPassId to choose between claiming a box
 * and showing the opponent preview from GetPassInfoUIInfo.
 */
using StageInfoData = Seed.s_pass_mapinfo_info.s_pass_mapinfo_info_data;
using PetEvolutionInfoData = Seed.s_pet_evolution_info.s_pet_evolution_info_data;
using PetInfoData = Seed.s_pet_info_info.s_pet_info_info_data;
using System.Collections.Generic;
using crossgate;

namespace Seed
{
    /// <summary>
    /// Lazy singleton; state lives until DestoryPassMgr drops the instance, after which the next
    /// Instance access starts with empty snapshots.
    /// </summary>
    public class PassMgr
    {
        /// <summary>
        /// Opponent snapshot filled by Init and copied out by GetPassInfoUIInfo; its icon also
        /// marks the current stage on the map.
        /// </summary>
        private Avatar enemyPlayer = new Avatar();
        private List<Avatar> enemyPet = new List<Avatar>();

        private Avatar minePlayer = new Avatar();
        private List<Avatar> minePet = new List<Avatar>();

        /// <summary>
        /// Index of the next reward box; compared against curPassId to decide box state and whether
        /// a click claims a box.
        /// </summary>
        private int curBoxId;
        /// <summary>
        /// Index of the current stage on the map; 0 means no stage cleared yet.
        /// </summary>
        public int curPassId;
        private int freeResetTime;
        private int PayResetTime;
        private static PassMgr instance = null;

        public static PassMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PassMgr();
                }
                return instance;
            }
        }

        public static void DestoryPassMgr()
        {
            instance = null;
        }

        public void Init(CrossInfo dataMsg)
        {
            // The opponent's hp and mp are always shown full, unlike the local player's below.
            enemyPlayer.icon = CommonTools.GetHeadIcon(dataMsg.target_career);
            enemyPlayer.name = dataMsg.target_name;
            enemyPlayer.level = dataMsg.target_level.ToString();
            enemyPlayer.hp = 1.0f;
            enemyPlayer.mp = 1.0f;
            enemyPet.Clear();
            for (int i = 0; i < dataMsg.target_pets.Count; ++i)
            {
                Avatar avatar = new Avatar();
                // Level is recomputed by replaying growth: rank is the starting level and the
                // message's level field is the experience pool.
                avatar.icon = s_pet_info_info.GetDataById(dataMsg.target_pets[i].pet_id).icon;
    		    PetMgr.PetInfo petData = new PetMgr.PetInfo();  
    		    petData.Id = dataMsg.target_pets[i].pet_id; 
    		    petData.quality = (int)dataMsg.target_pets[i].id; 
    		    petData.level = dataMsg.target_pets[i].rank; 
    		    petData.curExp  = dataMsg.target_pets[i].level; 

    		    // The cost is fetched again after each step with the updated petData, so a later
    		    // level may cost a different amount. If the call returns 100 and then 150 with a
    		    // pool of 300, level rises twice and 50 remains; the loop also stops early once
    		    // PetFrame.isNeedEvolution reports true.
    		    for(int j  = PetFrame.getCurrentCultureExp(petData);j <= petData.curExp;j = PetFrame.getCurrentCultureExp(petData))
    		    {
    		        petData.level += 1;
    		        petData.curExp -= j;
    		        if(PetFrame.isNeedEvolution(petData))
    		            break;
	            }
                avatar.level = App.game.multiLangMgr.GetText(10295,petData.level.ToString());
                // Frame comes from the first evolution row matching pet_id and quality (the
                // message's id field); indexing [0] needs at least one matching row.
                avatar.bg = s_pet_evolution_info.GetDataByQuery(
                    new string[]{"pet_id", "quality"},
                    new string[]{"==", "=="},
                    new string[]{dataMsg.target_pets[i].pet_id.ToString(), dataMsg.target_pets[i].id.ToString()})[0].image_kuang;
                avatar.hp = 1.0f;
                enemyPet.Add(avatar);
            }

            minePlayer.icon = CommonTools.GetHeadIcon(App.game.localUserData.Career);
            minePlayer.name = App.game.localUserData.Nickname;
            // The level slot for the local player holds combat power, not a level.
            minePlayer.level = App.game.localUserData.CombatPower.ToString();
            // Server values are percentages: a role_hp of 75 becomes 0.75.
            minePlayer.hp = (float)dataMsg.role_hp / 100.0f;
            minePlayer.mp = (float)dataMsg.role_magic / 100.0f;
            minePet.Clear();
            for (int i = 0; i < dataMsg.role_pets.Count; ++i)
            {
                Avatar avatar = new Avatar();
                avatar.icon = s_pet_info_info.GetDataById(dataMsg.role_pets[i].pet_id).icon;
    		    PetMgr.PetInfo petData = new PetMgr.PetInfo();  
    		    petData.Id = dataMsg.role_pets[i].pet_id; 
    		    petData.quality = (int)dataMsg.role_pets[i].id; 
    		    petData.level = dataMsg.role_pets[i].rank; 
    		    petData.curExp  = dataMsg.role_pets[i].level; 

    		    for(int j  = PetFrame.getCurrentCultureExp(petData);j <= petData.curExp;j = PetFrame.getCurrentCultureExp(petData))
    		    {
    		        petData.level += 1;
    		        petData.curExp -= j;
    		        if(PetFrame.isNeedEvolution(petData))
    		            break;
	            }
                avatar.level = App.game.multiLangMgr.GetText(10295,petData.level.ToString());
                avatar.bg = s_pet_evolution_info.GetDataByQuery(
                    new string[]{"pet_id", "quality"},
                    new string[]{"==", "=="},
                    new string[]{dataMsg.role_pets[i].pet_id.ToString(), dataMsg.role_pets[i].id.ToString()})[0].image_kuang;
                avatar.hp = (float)dataMsg.role_pets[i].hp / 100.0f;
                minePet.Add(avatar);
            }

            // These must be stored before GetMapPassUIInfo and GetMapBoxUIInfo are called below,
            // since both read them.
            curBoxId = dataMsg.Received;
            curPassId = dataMsg.gate;
            PayResetTime = dataMsg.can_buy;
            freeResetTime = dataMsg.remain_number;

            // State 0 means free resets remain, 1 means only paid resets remain, 2 means none
            // remain and no tip text. Free resets are checked first, so with 2 free and 3 paid the
            // state is 0.
            int state = 0;
            string tipsStr = string.Empty;
            if (freeResetTime > 0)
            {
                state = 0;
                tipsStr = App.game.multiLangMgr.GetText("pass_free_reset_time", freeResetTime.ToString());
            }
            else if (PayResetTime > 0)
            {
                state = 1;
                tipsStr = App.game.multiLangMgr.GetText("pass_pay_reset_time", PayResetTime.ToString());
            }
            else
            {
                state = 2;
                tipsStr = string.Empty;
            }
            Pass.Instance.Init(
                App.game.localUserData.Denounce,
                state,
                tipsStr,
                GetMapPassUIInfo(),
                GetMapBoxUIInfo());
            // Runs after Pass.Instance.Init so the frame sees fully filled data.
            PassFrame.Instance.InitEnd();
        }

        /// <summary>
        /// Rebuilds everything from the new message, then hides the reset prompt that PayReset may
        /// have opened.
        /// </summary>
        public void Reset(CrossInfo dataMsg)
        {
            Init(dataMsg);
            Pass.Instance.ShowResetTip(false, 0);
        }

        public void PayReset()
        {
            // The VIP row's resetmoney is comma-separated; only the first entry is shown as the
            // cost, e.g. "20,40" gives 20.
            int sweeps = int.Parse(s_vip_info.GetDataById(App.game.localUserData.Vip).resetmoney.Split(',')[0]);
            Pass.Instance.ShowResetTip(true, sweeps);
        }

        public void ShowReward(ReceiveGateResponse dataMsg)
        {
            Pass.Instance.ShowReward(true, GetBoxRewardUIInfo(dataMsg));
            App.game.guiMgr.PlayMenuSound("pass_xiangzi");
            // Only the local counter moves; the map lists are not rebuilt here, but the next
            // ClickMapButton sees the new value.
            this.curBoxId += 1;
        }

        /// <summary>
        /// Stage nodes are the map rows with box "1"; their position in the query result, not a
        /// table id, becomes the index compared with curPassId.
        /// </summary>
        private List<PassUIInfo.MapItem> GetMapPassUIInfo()
        {
            List<PassUIInfo.MapItem> mapItemList = new List<PassUIInfo.MapItem>();
            List<StageInfoData> stageList = s_pass_mapinfo_info.GetDataByQuery(new string[]{"box"},new string[]{"=="},new string[]{"1"});
            for(int i = 0;i < stageList.Count;i++)
            {
                PassUIInfo.MapItem item = new PassUIInfo.MapItem();
                item.id = i;
                // coordinate is "x,y"; "120,-40" gives (120, -40, 0).
                item.pos = new UnityEngine.Vector3(int.Parse(stageList[i].coordinate.Split(',')[0]),int.Parse(stageList[i].coordinate.Split(',')[1]),0);
                if(i == this.curPassId)
                {
                    item.headIcon = enemyPlayer.icon;
                    item.isPass = false;
                    item.isActive = true;
                }
                else if(i < this.curPassId)
                {
                    item.headIcon = string.Empty;
                    item.isPass = true;
                    item.isActive = false;
                }
                else if(i > this.curPassId)
                {
                    if(i < 3)
                    {
                        // Only stages ahead of the current one with index below 3 get a random
                        // placeholder head; Range with int bounds excludes 5, so careers 1 to 4.
                        item.headIcon = CommonTools.GetHeadIcon(UnityEngine.Random.Range(1,5));
                    }
                    else
                    {
                        item.headIcon = string.Empty;
                    }
                    item.isPass = false;
                    item.isActive = false;
                }
                mapItemList.Add(item);
            }
            return mapItemList;
        }

        /// <summary>
        /// Box nodes are the rows with box "2"; open and closed sprite names come from icon as
        /// "open,closed".
        /// </summary>
        private List<PassUIInfo.MapItem> GetMapBoxUIInfo()
        {
            List<PassUIInfo.MapItem> mapItemList = new List<PassUIInfo.MapItem>();
            List<StageInfoData> stageList = s_pass_mapinfo_info.GetDataByQuery(new string[]{"box"},new string[]{"=="},new string[]{"2"});
            for(int i = 0;i < stageList.Count;i++)
            {
                PassUIInfo.MapItem item = new PassUIInfo.MapItem();
                item.id = i;
                item.pos = new UnityEngine.Vector3(int.Parse(stageList[i].coordinate.Split(',')[0]),int.Parse(stageList[i].coordinate.Split(',')[1]),0);
                item.openName = stageList[i].icon.Split(',')[0];
                item.closeName = stageList[i].icon.Split(',')[1];

                if(i == this.curBoxId)
                {
                    // The box at curBoxId is claimable only while it trails the stage: with
                    // curPassId 3 and curBoxId 2 it is active, with both at 3 it is not.
                    if(this.curBoxId == this.curPassId)
                    {
                        item.isPass = false;
                        item.isActive = false;
                    }
                    else
                    {
                        item.isPass = false;
                        item.isActive = true;
                    }
                }
                else if(i < this.curBoxId)
                {
                    item.isPass = true;
                    item.isActive = false;
                }
                else if(i > this.curBoxId)
                {
                    item.isPass = false;
                    item.isActive = false;
                }
                // Boxes stay hidden except the first three and the one whose index equals
                // curPassId.
                item.hide = true;
                if(i < 3)
                {
                    item.hide = false;
                }
                else if(i == this.curPassId)
                {
                    item.hide = false;
                }
                mapItemList.Add(item);
            }
            return mapItemList;
        }

        private List<PassUIInfo.Item> GetBoxRewardUIInfo(ReceiveGateResponse dataMsg)
        {
            List<PassUIInfo.Item> itemList = new List<PassUIInfo.Item>();
            for(int i = 0;i < dataMsg.items.Count;i++)
            {
                PassUIInfo.Item item = new PassUIInfo.Item();
                // int1 is the resource type, int2 the item id and int3 the count, matching the
                // shop's type, itemId and numb.
                item.icon = CommonTools.GetPackageResIconName(dataMsg.items[i].int1,dataMsg.items[i].int2);
                item.bg = CommonTools.GetPackageQualityBg(dataMsg.items[i].int2,5);
                item.name = CommonTools.GetPackageResName(dataMsg.items[i].int1,dataMsg.items[i].int2);
                item.itemId = dataMsg.items[i].int2;
    			item.itemType = dataMsg.items[i].int1;
                item.numb = dataMsg.items[i].int3;
                item.fragment = CommonTools.ItemIsFragment(item.itemId);

                itemList.Add(item);
            }
            return itemList;
        }

        /// <summary>
        /// With curPassId 0 there is no box to claim. Otherwise a box is claimed only when curBoxId
        /// sits exactly one behind: curPassId 2 and curBoxId 1 sends the request, and after
        /// ShowReward raises curBoxId to 2 the next click shows the preview instead.
        /// </summary>
        public void ClickMapButton()
        {
            if(this.curPassId == 0)
            {
                Pass.Instance.ShowPassInfo(true, GetPassInfoUIInfo());
            }
            else if(this.curBoxId == (this.curPassId - 1))
            {
                MsgPass.SendReceiveGate();
            }
            else
            {
                Pass.Instance.ShowPassInfo(true, GetPassInfoUIInfo());
            }
        }

        /// <summary>
        /// Copies the Avatar snapshots field by field into UI objects so the panel never holds the
        /// manager's own instances.
        /// </summary>
        public PassUIInfo.PassInfo GetPassInfoUIInfo()
        {
            PassUIInfo.PassInfo passInfoUI = new PassUIInfo.PassInfo();
            passInfoUI.enemyPlayer.hp = this.enemyPlayer.hp;
            passInfoUI.enemyPlayer.icon = this.enemyPlayer.icon;
            passInfoUI.enemyPlayer.level = this.enemyPlayer.level;
            passInfoUI.enemyPlayer.mp = this.enemyPlayer.mp;
            passInfoUI.enemyPlayer.name = this.enemyPlayer.name;
            for(int i = 0;i < this.enemyPet.Count;i++)
            {
                PassUIInfo.Soldier soldier = new PassUIInfo.Soldier();
                soldier.bg = this.enemyPet[i].bg;
                soldier.hp = this.enemyPet[i].hp;
                soldier.icon = this.enemyPet[i].icon;
                soldier.level = this.enemyPet[i].level;
                passInfoUI.enemyPet.Add(soldier);
            }

            passInfoUI.minePlayer.hp = this.minePlayer.hp;
            passInfoUI.minePlayer.mp = this.minePlayer.mp;
            passInfoUI.minePlayer.icon = this.minePlayer.icon;
            passInfoUI.minePlayer.level = this.minePlayer.level;
            passInfoUI.minePlayer.name = this.minePlayer.name;
            for(int i = 0;i < this.minePet.Count;i++)
            {
                PassUIInfo.Soldier soldier = new PassUIInfo.Soldier();
                soldier.bg = this.minePet[i].bg;
                soldier.hp = this.minePet[i].hp;
                soldier.icon = this.minePet[i].icon;
                soldier.level = this.minePet[i].level;
                passInfoUI.minePet.Add(soldier);
            }
            // The 0-based curPassId is shown 1-based.
            passInfoUI.tips = App.game.multiLangMgr.GetText("pass_info_passId", (this.curPassId + 1).ToString());
            return passInfoUI;
        }

        /// <summary>
        /// Display snapshot; level is preformatted text, holding combat power, the opponent's level
        /// or localized pet level text.
        /// </summary>
        class Avatar
        {
            public string name = string.Empty;
            public string icon = string.Empty;
            public string bg = string.Empty;
            public string level = string.Empty;
            public float hp = 0.0f;
            public float mp = 0.0f;
        }
    }
}
