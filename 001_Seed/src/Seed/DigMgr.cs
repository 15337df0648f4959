/*
 * Builds the pet-digging state from the server's dig response: work slots come from the dig
 * settings table, and pets come from the message. The two lists point at each other by index: a
 * slot's petBoxId is a petList position, and a pet's workBoxId is a workList position, with -1
 * meaning none. Init fills both, totals the combat of working pets and pushes slot, button and pet
 * lists to the Dig UI. SelectPet reassigns a pet, keeps both links in step, recomputes combat and
 * sends the change to the server. DestoryDigMgr drops the singleton, so the next Instance starts
 * with empty lists.
 */
using System;
using System.Collections.Generic;
using pet;

namespace Seed
{
    public class DigMgr
    {
        /// <summary>
        /// One digging slot. Its position in workList is its id, and it is unlocked when either the
        /// level or the VIP requirement is met.
        /// </summary>
        public class workButton
        {
            public int id;
            public int level;
            public int vip;
            public string buttonHint = string.Empty;
            public string hitHint = string.Empty;
            /// <summary>
            /// Index into petList of the pet working in this slot, or -1 when the slot is empty.
            /// </summary>
            public int petBoxId = -1;
            public bool isLock = true;
        };
        public class Pet
        {
            public int petId;
            public int quality;
            public int combat;
            public int petPosition;
            public string petIcon = string.Empty;
            public string petQuality = string.Empty;
            /// <summary>
            /// Index into workList of the slot this pet works in, or -1 when the pet is idle.
            /// </summary>
            public int workBoxId = -1;
        };

        public List<workButton> workList = new List<workButton>();
        List<Pet> petList = new List<Pet>();
        /// <summary>
        /// Sum of combat over pets that have a slot. It is recomputed in Init and SelectPet.
        /// </summary>
        int combat = 0;
        public float time = 0;
        /// <summary>
        /// Slot targeted by the next SelectPet call; it must hold a valid workList index by then.
        /// </summary>
        public int selectWorkBoxId = -1;
        public int selectPetBoxId = -1;

        private static DigMgr instance = null;
        public static DigMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DigMgr();
                }
                return instance;
            }
        }

        public static void DestoryDigMgr()
        {
            instance = null;
        }

        /// <summary>
        /// Appends to workList and petList without clearing them, so it expects a fresh instance,
        /// for example after DestoryDigMgr.
        /// </summary>
        public void Init(FindDigResponse msgData)
        {
            combat = 0;

            time = msgData.time;
            
            for (int i = 0; i < s_pet_wabao_set_info.GetDataCount(); i++)
            {
                workButton wb = new workButton();
                wb.id = i;
                // Slot i reads table row i + 1, because the table starts at 1 while workList is
                // zero-based.
                wb.level = s_pet_wabao_set_info.GetDataById(i + 1).level;
                wb.vip = s_pet_wabao_set_info.GetDataById(i + 1).vip;
                // Either requirement is enough. This matches WorkButtonCanActive, which fails only
                // when both are unmet.
                if (App.game.localUserData.Level >= wb.level || App.game.localUserData.Vip >= wb.vip)
                    wb.isLock = false;
                wb.buttonHint = App.game.multiLangMgr.GetText(s_pet_wabao_set_info.GetDataById(i + 1).buttonhint);
                wb.hitHint = App.game.multiLangMgr.GetText(s_pet_wabao_set_info.GetDataById(i + 1).hithint);
                workList.Add(wb);
            }

            for (int i = 0; i < msgData.digs.Count; i++)
            {
                Pet pet = new Pet();
                pet.petId = msgData.digs[i].pet_id;
                pet.quality = msgData.digs[i].quality;
                pet.combat = msgData.digs[i].combat;
                pet.petIcon = s_pet_info_info.GetDataById(pet.petId).icon;
                pet.petQuality = PetQuality(pet.petId, pet.quality);
                pet.petPosition = msgData.digs[i].pet_position;
                if (msgData.digs[i].state) 
                {
                    // A working pet's position is used directly as a workList index, so it must be
                    // below the slot count.
                    pet.workBoxId = pet.petPosition;
                    workList[pet.petPosition].petBoxId = i;
                    combat += pet.combat;
                }
                petList.Add(pet);
            }
            Dig.Instance.SetFiaght(combat);
            
            // The timer flag is on while at least one pet has a slot.
            DigFrame.Instance.timeFlag = IsWorking();

            Dig.Instance.SetWorkShow(GetDigWorkShowListUIInfo());
            Dig.Instance.SetWorkerMenu(GetDigWorkButtonListUIInfo());
            Dig.Instance.SetPetMenu(GetDigPetListUIInfo());

            if (msgData.can_receive)
                Dig.Instance.ShowBox(TimeMgr.SecondToHHMMSS((int)(time - time % float.Parse(SysDef.GetConfig("pet_treasure_time_min"))), ":"));

            // Called last, after every list and the box have been pushed to the UI.
            DigFrame.Instance.InitEnd();
        }

        private string PetQuality(int id, int quality)
        {
            // Scans evolution rows 1 to count for the pet and quality pair and returns its frame
            // image, or an empty string if none matches.
            for (int i = 1; i <= s_pet_evolution_info.GetDataCount(); i++)
            {
                if (s_pet_evolution_info.GetDataById(i).pet_id == id && s_pet_evolution_info.GetDataById(i).quality == quality)
                    return s_pet_evolution_info.GetDataById(i).image_kuang;
            }
            return string.Empty;
        }

        private List<DigUIInfo.WorkShow> GetDigWorkShowListUIInfo()
        {
            List<DigUIInfo.WorkShow> rr = new List<DigUIInfo.WorkShow>();

            // The setting is a ';'-separated list of "x,y" pairs. For example, "10,20;30,40" gives
            // two idle slots at (10,20) and (30,40).
            string[] petPosition = SysDef.GetConfig("dig_pet_position").Split(';');
            for (int i = 0; i < petPosition.Length; i++)
            {
                DigUIInfo.WorkShow pageInfo = new DigUIInfo.WorkShow();
                pageInfo.isWork = false;
                pageInfo.pos = new UnityEngine.Vector2(int.Parse(petPosition[i].Split(',')[0]), int.Parse(petPosition[i].Split(',')[1])); ;
                rr.Add(pageInfo);
            }

            return rr;
        }

        private List<DigUIInfo.WorkButton> GetDigWorkButtonListUIInfo()
        {
            List<DigUIInfo.WorkButton> rr = new List<DigUIInfo.WorkButton>();

            for(int i = 0; i < workList.Count; i++)
            {
                DigUIInfo.WorkButton pageInfo = new DigUIInfo.WorkButton();
                pageInfo.tip = workList[i].buttonHint;
                pageInfo.workShowId = i;
                if (workList[i].petBoxId >= 0)
                {
                    pageInfo.workerIcon = petList[workList[i].petBoxId].petIcon;
                    pageInfo.workerBg = petList[workList[i].petBoxId].petQuality;
                    pageInfo.fight = petList[workList[i].petBoxId].combat;
                    pageInfo.petBoxId = workList[i].petBoxId;
                }
                // Lock display comes from the current level and VIP, not from the isLock value
                // stored at Init.
                if (!WorkButtonCanActive(i))
                    pageInfo.isLock = true;
                rr.Add(pageInfo);
            }
             
             return rr;
        }

        private List<DigUIInfo.Pet> GetDigPetListUIInfo()
        {
            List<DigUIInfo.Pet> petLit = new List<DigUIInfo.Pet>();

            for (int i = 0; i < petList.Count; i++)
            {
                DigUIInfo.Pet petInfo = new DigUIInfo.Pet();
                petInfo.icon = petList[i].petIcon;
                petInfo.bg = petList[i].petQuality;
                petInfo.fight = petList[i].combat;
                if (petList[i].workBoxId >= 0)
                {
                    petInfo.isWork = true;
                    petInfo.workBoxId = petList[i].workBoxId;
                }
                petLit.Add(petInfo);
            }

            return petLit;
        }

        public bool IsWorking()
        {
            for (int i = 0; i < petList.Count; i++)
            {
                if (petList[i].workBoxId >= 0)
                    return true;
            }
            return false;
        }

        public void SelectPet(int petBoxId)
        {
            selectPetBoxId = petBoxId;

            // Read before any link is changed. If the pet already sits in the target slot, nothing
            // changes and nothing is sent.
            int petOldWorkBoxId = petList[selectPetBoxId].workBoxId;
            if (petOldWorkBoxId == selectWorkBoxId)
                return;

            // For example, pet 2 moves from slot 0 to slot 1, which held pet 0. Slot 1 now points
            // to pet 2, slot 0 is cleared, and pet 2 gets slot 1. The loop below then idles pet 0,
            // because it still names slot 1.
            workList[selectWorkBoxId].petBoxId = petBoxId;           
            
            if (petOldWorkBoxId >= 0)
            {
                workList[petOldWorkBoxId].petBoxId = -1;
            }
            petList[selectPetBoxId].workBoxId = selectWorkBoxId;

            // The combat total is rebuilt in the same pass that idles any pet displaced from the
            // target slot.
            combat = 0;
            for (int i = 0; i < petList.Count; i++)
            {
                if (petList[i].workBoxId == selectWorkBoxId && i != selectPetBoxId)
                {
                    petList[i].workBoxId = -1;
                }
                if (petList[i].workBoxId >= 0)
                {
                    combat += petList[i].combat;
                }
            }
            Dig.Instance.SetFiaght(combat);
            Dig.Instance.SelectPet(selectPetBoxId, selectWorkBoxId);

            // The server receives the pet's table ID and the slot index, not the petList position.
            MsgDig.SendSetDig(petList[selectPetBoxId].petId, selectWorkBoxId);
        }

        public List<int> GetWorkPetIdList()
        {
            List<int> idLit = new List<int>();
            for (int i = 0; i < petList.Count; i++)
            {
                if (petList[i].workBoxId >= 0)
                {
                    idLit.Add(petList[i].petId);
                }
            }
            return idLit;
        }

        public void ShowReward(ReceiveDigResponse msgData)
        {
            Dig.Instance.HideBox();

            // Resets the dig time from the response and refreshes the timer flag after the box is
            // collected.
            time = msgData.time;
            DigFrame.Instance.timeFlag = IsWorking();
            Dig.Instance.ShowReward(GetDigRewardUIInfo(msgData));
            App.game.guiMgr.PlayMenuSound("wabao_xiangzi");
        }

        private List<DigUIInfo.Reward> GetDigRewardUIInfo(ReceiveDigResponse msgData)
        {
            List<DigUIInfo.Reward> rr = new List<DigUIInfo.Reward>();
            for (int i = 0; i < msgData.digs.Count; i++)
            {
                DigUIInfo.Reward re = new DigUIInfo.Reward();
                re.icon = CommonTools.GetPackageResIconName(msgData.digs[i].int1, msgData.digs[i].int2);
                // The quality frame is always looked up with type 5, whatever the reward's own
                // type is.
                re.bg = CommonTools.GetPackageQualityBg(msgData.digs[i].int2, 5);
                re.name = CommonTools.GetPackageResName(msgData.digs[i].int1, msgData.digs[i].int2);
                re.itemId = msgData.digs[i].int2;
                re.itemType = msgData.digs[i].int1;
                re.numb = msgData.digs[i].int3;
                re.fragment = CommonTools.ItemIsFragment(re.itemId);
                rr.Add(re);
            }
            return rr;
        }

        public bool WorkButtonCanActive(int id)
        {
            // Locked only when both the level and the VIP requirements are unmet.
            if (App.game.localUserData.Level < workList[id].level && App.game.localUserData.Vip < workList[id].vip)
                return false;
            return true;
        }

        /// <summary>
        /// True when at least one pet has no slot.
        /// </summary>
        public bool HaveFreePet()
        {
            for (int i = 0; i < petList.Count; i++)
            {
                if (petList[i].workBoxId < 0)
                    return true;
            }
            return false;
        }
    }
}
