using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The pet screen of the pet tabs: the list of owned pets on the left, the selected pet's info
    /// on the right, with its culture (feeding cards for exp) and evolution sub-views. ReturnCount
    /// counts the sub-views opened, which the tab's back button closes first.
    /// </summary>
    class PetFrame : GUIFrame
    {
        public static PetFrame Instance = null;
        
        // Pet to select when the screen opens; 0 selects the first.
        public static int DefaultSelectPetId = 0;
        
        public int ReturnCount = 0;
        
        private int curIndex = 0;
        // The cards picked for the culture, by their index in the list; the pet of each card listed
        // (its soul is the card's item, its exp what the card gives).
        private List<int> cultureCards = new List<int>();
        private List<s_pet_info_info.s_pet_info_info_data> cardPets = new List<s_pet_info_info.s_pet_info_info_data>();
        
        // Exp per level of each pet and quality: key pet_id * 100 + quality.
        private static Dictionary<int, string[]> levelExp = new Dictionary<int, string[]>();
        
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PetFrame>("Pet");
        }
        
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Pet", false);
        }
        
        /// <summary>
        /// Reads the level exp table once the game data is loaded.
        /// </summary>
        public static void loadPetInfoExcel()
        {
            levelExp.Clear();
            foreach (s_pet_levelexp_info.s_pet_levelexp_info_data data in s_pet_levelexp_info.GetDataByQuery(new string[] { "pet_id" }, new string[] { ">" }, new string[] { "0" }))
            {
                levelExp[data.pet_id * 100 + data.quality] = data.exp.Split(',');
            }
        }
        
        private static string[] GetLevelExp(PetMgr.PetInfo pet)
        {
            string[] exp;
            levelExp.TryGetValue(pet.Id * 100 + pet.quality, out exp);
            return exp;
        }
        
        /// <summary>
        /// Exp the pet needs for its next level; 0 when its quality has no more levels.
        /// </summary>
        public static int getCurrentCultureExp(PetMgr.PetInfo pet)
        {
            string[] exp = GetLevelExp(pet);
            if (exp == null || pet.level >= exp.Length)
            {
                return 0;
            }
            return int.Parse(exp[pet.level]);
        }
        
        /// <summary>
        /// A pet at the last level of its quality must evolve before it can level on.
        /// </summary>
        public static bool isNeedEvolution(PetMgr.PetInfo pet)
        {
            string[] exp = GetLevelExp(pet);
            return exp == null || pet.level >= exp.Length;
        }
        
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Pet_ClickItem", Pet_ClickItem);
            App.game.guiMgr.RegisterEvent("Pet_Fight", Pet_Fight);
            App.game.guiMgr.RegisterEvent("Pet_Rest", Pet_Rest);
            App.game.guiMgr.RegisterEvent("Pet_Follow", Pet_Follow);
            App.game.guiMgr.RegisterEvent("Pet_Culture", Pet_Culture);
            App.game.guiMgr.RegisterEvent("Pet_CultureCard", Pet_CultureCard);
            App.game.guiMgr.RegisterEvent("Pet_CultureSure", Pet_CultureSure);
            App.game.guiMgr.RegisterEvent("Pet_Evolution", Pet_Evolution);
            App.game.guiMgr.RegisterEvent("Pet_EvolutionSure", Pet_EvolutionSure);
            App.game.guiMgr.RegisterEvent("Pet_Promote", Pet_Promote);
            App.game.guiMgr.RegisterEvent("Pet_ClickEquip", Pet_ClickEquip);
            App.game.guiMgr.RegisterEvent("Pet_ActiveSpirit", Pet_ActiveSpirit);
            App.game.guiMgr.RegisterEvent("Pet_RecoverySpirit", Pet_RecoverySpirit);
        }
        
        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Pet_ClickItem");
            App.game.guiMgr.UnRegisterEvent("Pet_Fight");
            App.game.guiMgr.UnRegisterEvent("Pet_Rest");
            App.game.guiMgr.UnRegisterEvent("Pet_Follow");
            App.game.guiMgr.UnRegisterEvent("Pet_Culture");
            App.game.guiMgr.UnRegisterEvent("Pet_CultureCard");
            App.game.guiMgr.UnRegisterEvent("Pet_CultureSure");
            App.game.guiMgr.UnRegisterEvent("Pet_Evolution");
            App.game.guiMgr.UnRegisterEvent("Pet_EvolutionSure");
            App.game.guiMgr.UnRegisterEvent("Pet_Promote");
            App.game.guiMgr.UnRegisterEvent("Pet_ClickEquip");
            App.game.guiMgr.UnRegisterEvent("Pet_ActiveSpirit");
            App.game.guiMgr.UnRegisterEvent("Pet_RecoverySpirit");
        }
        
        public void Pet_Close()
        {
            App.game.guiMgr.CloseFrame("Pet");
            UnRegister();
        }
        
        private PetMgr.PetInfo CurPet
        {
            get { return PetMgr.Instance.GetPetByIndex(curIndex); }
        }
        
        /// <summary>
        /// Builds the list and selects DefaultSelectPetId (then clears it) or the first pet.
        /// </summary>
        public void StartInit()
        {
            PetMgr.Instance.PetSort();
            curIndex = DefaultSelectPetId == 0 ? 0 : PetMgr.Instance.GetPetIndexByPetId(DefaultSelectPetId);
            DefaultSelectPetId = 0;
            ReturnCount = 0;
            UpdatePetListInfo(true);
        }
        
        /// <summary>
        /// Refills the list rows (rebuilding them first when asked) and goes back to the selected
        /// pet's info.
        /// </summary>
        public void UpdatePetListInfo(bool rebuild)
        {
            int count = PetMgr.Instance.GetPetCount();
            if (rebuild)
            {
                Pet.Instance.petItemsControl.CreatePetItems(count);
            }
            for (int i = 0; i < count; i++)
            {
                PetMgr.PetInfo pet = PetMgr.Instance.GetPetByIndex(i);
                // The exp of the pet's level (of its last one once it must evolve), which the degrade screen reads.
                string[] exp = GetLevelExp(pet);
                pet.expPerLv = int.Parse(exp[System.Math.Min(pet.level, exp.Length - 1)]);
                PetItem item = Pet.Instance.petItemsControl.GetPetItem(i);
                item.SetIcon(CommonTools.getPetIcon(pet.Id));
                item.SetIconBorder(CommonTools.getPetQuality(pet.Id, pet.quality));
                item.Name = CommonTools.getPetName(pet.Id, pet.quality);
                item.Rank = pet.level.ToString();
                item.Combat = pet.combat.ToString();
                item.setStar(pet.rank);
                item.SetStatus(pet.defend ? 3 : (pet.fight > 0 ? 1 : 2));
            }
            Pet.Instance.petInfo.SetClick(0);
            ShowPetInfo();
        }
        
        private void ShowPetInfo()
        {
            PetMgr.PetInfo pet = CurPet;
            Pet.Instance.setPetInfoObjActive(pet != null);
            if (pet == null)
            {
                return;
            }
            Pet.Instance.petItemsControl.SetClickEffect(curIndex);
            Pet.Instance.petInfo.Name = CommonTools.getPetName(pet.Id, pet.quality);
            Pet.Instance.petInfo.Rank = pet.rank.ToString();
            Pet.Instance.petInfo.Power = pet.combat.ToString();
            Pet.Instance.petInfo.SetFollow(pet.follow);
            // The slots show the pieces worn (by smalltype, as MsgPet put them); an empty one its add mark.
            for (int i = 0; i < pet.equipIds.Length; i++)
            {
                Pet.Instance.petInfo.petEquips[i].Icon.SetTexture(pet.equipIds[i] == 0 ? string.Empty : s_item_info.GetDataById(pet.equipIds[i]).icon);
                Pet.Instance.petInfo.petEquips[i].SetAdd(pet.equipIds[i] == 0);
            }
        }
        
        private void Pet_ClickItem(string msg)
        {
            curIndex = int.Parse(msg);
            ShowPetInfo();
        }
        
        /// <summary>
        /// msg is the row; the pet takes the next free fight slot.
        /// </summary>
        private void Pet_Fight(string msg)
        {
            PetMgr.PetInfo pet = PetMgr.Instance.GetPetByIndex(int.Parse(msg));
            MsgPet.SendFight(pet.Id, PetMgr.Instance.GetPetFightIds().Count + 1, true);
        }
        
        private void Pet_Rest(string msg)
        {
            PetMgr.PetInfo pet = PetMgr.Instance.GetPetByIndex(int.Parse(msg));
            MsgPet.SendFight(pet.Id, pet.fight, false);
        }
        
        private void Pet_Follow(string msg)
        {
            MsgPet.SendSetFollow(CurPet.Id, !CurPet.follow);
        }
        
        private void Pet_Culture(string msg)
        {
            OpenCulture();
        }
        
        /// <summary>
        /// msg is the index of a card picked for, or taken back from, the culture; the progress
        /// shows the exp the picked cards give.
        /// </summary>
        private void Pet_CultureCard(string msg)
        {
            int card = int.Parse(msg);
            bool choose = !cultureCards.Remove(card);
            if (choose)
            {
                cultureCards.Add(card);
            }
            int exp = CurPet.curExp;
            foreach (int picked in cultureCards)
            {
                exp += cardPets[picked].exp;
            }
            Pet.Instance.petCultureControl.chooseCard(card, choose);
            Pet.Instance.petCultureControl.setCardCount(cultureCards.Count);
            Pet.Instance.petCultureControl.setCurrentCultureProgress(exp, getCurrentCultureExp(CurPet));
            Pet.Instance.petCultureControl.setCultureProgressLabel(exp, getCurrentCultureExp(CurPet));
        }
        
        private void Pet_CultureSure(string msg)
        {
            if (cultureCards.Count == 0)
            {
                return;
            }
            MsgPet.SendPetCulture(cultureCards.Count, CurPet.Id, cultureCards.ConvertAll(card => cardPets[card].decompose_itemid));
        }
        
        private void Pet_Evolution(string msg)
        {
            ReturnCount = 1;
            PetMgr.PetInfo pet = CurPet;
            Pet.Instance.petInfo.SetClick(3);
            Pet.Instance.petEvolution.SetNameState(CommonTools.getPetName(pet.Id, pet.quality), CommonTools.getPetName(pet.Id, pet.quality + 1));
            Pet.Instance.petEvolution.SetIconBorderState(CommonTools.getPetQuality(pet.Id, pet.quality), CommonTools.getPetQuality(pet.Id, pet.quality + 1));
            Pet.Instance.petEvolution.SetCondition(isNeedEvolution(pet));
        }
        
        private void Pet_EvolutionSure(string msg)
        {
            MsgPet.SendEvolution(CurPet.Id);
        }
        
        private void Pet_Promote(string msg)
        {
            PetPromoteFrame.Register();
            App.game.guiMgr.ShowFrame("PetPromote", false);
            PetPromoteFrame.Instance.Init(curIndex);
        }
        
        /// <summary>
        /// msg is the equip slot: a worn equipment is taken off.
        /// </summary>
        private void Pet_ClickEquip(string msg)
        {
            int itemId = CurPet.equipIds[int.Parse(msg)];
            if (itemId != 0)
            {
                MsgPet.SendUnWearEquip(CurPet.Id, itemId);
            }
        }
        
        private void Pet_ActiveSpirit(string msg)
        {
            MsgPet.SendActiveSpirit(CurPet.Id);
        }
        
        private void Pet_RecoverySpirit(string msg)
        {
            MsgPet.SendRecoverySpirit(CurPet.Id);
        }
        
        /// <summary>
        /// Opens the culture sub-view of the selected pet; its cards are the souls in the bag of the
        /// pets owned, one card a soul.
        /// </summary>
        public void OpenCulture()
        {
            ReturnCount = 1;
            cultureCards.Clear();
            cardPets.Clear();
            foreach (PetCardItem card in Pet.Instance.petCultureControl.cards)
            {
                Object.Destroy(card.gameObject);
            }
            Pet.Instance.petCultureControl.cards.Clear();
            for (int i = 0; i < BagMgr.Instance.GetItemsCount(); i++)
            {
                BagInfo item = BagMgr.Instance.GetItemByIndex(i);
                List<s_pet_info_info.s_pet_info_info_data> pets = s_pet_info_info.GetDataByQuery(new string[] { "decompose_itemid" }, new string[] { "==" }, new string[] { item.itemId.ToString() });
                for (int n = 0; item.bigtype == (int)BagMgr.ItemBigTypeE.PetSoul && pets.Count > 0 && PetMgr.Instance.GetPetById(pets[0].type) != null && n < item.itemNum; n++)
                {
                    Pet.Instance.petCultureControl.addCard(cardPets.Count, s_item_info.GetDataById(item.itemId).icon, CommonTools.getPetIconBgByRarity(pets[0].rarity));
                    cardPets.Add(pets[0]);
                }
            }
            Pet.Instance.petCultureControl.resetCardPosition();
            PetMgr.PetInfo pet = CurPet;
            Pet.Instance.petInfo.SetClick(1);
            Pet.Instance.petCultureControl.setPetLevel(pet.level);
            Pet.Instance.petCultureControl.setPetNextLevel(pet.level + 1);
            Pet.Instance.petCultureControl.setPetCombat(pet.combat);
            Pet.Instance.petCultureControl.setOriginalCultureProgress(pet.curExp, getCurrentCultureExp(pet));
            Pet.Instance.petCultureControl.setCultureProgressLabel(pet.curExp, getCurrentCultureExp(pet));
            Pet.Instance.petCultureControl.HasMaxCurture(isNeedEvolution(pet));
            Pet.Instance.petCultureControl.setCardCount(0);
        }
        
        /// <summary>
        /// The fed cards are gone; the pet is shown again with its new level.
        /// </summary>
        public void cultureSuccess()
        {
            cultureCards.Clear();
            Pet.Instance.showLevelUpEffect(true);
            MsgPet.SendFindPetInfo(CurPet.Id);
        }
        
        public void ResponsePromote(bool status)
        {
            if (PetPromoteFrame.Instance != null)
            {
                PetPromoteFrame.Instance.ResponsePromote(status);
            }
        }
        
        public void PromoteRefreshInfo()
        {
            UpdatePetListInfo(false);
        }
        
        public void UpdatePower(int petId, int change)
        {
            PetMgr.PetInfo pet = PetMgr.Instance.GetPetById(petId);
            if (pet == null)
            {
                return;
            }
            pet.combat += change;
            UpdatePetListInfo(false);
        }
        
        // Replies that change the pets: the list is read again from the server.
        public void ResponseFight()
        {
            MsgPet.SendFindPetInfo(CurPet.Id);
        }
        
        public void ResponseSetFollow()
        {
            MsgPet.SendFindPetInfo(CurPet.Id);
        }
        
        /// <summary>
        /// The success screen reads the pet before its quality is raised; the list is read again.
        /// </summary>
        public void ResponseEvolution()
        {
            PetEvolutionSuccessFrame.Register();
            App.game.guiMgr.ShowFrame("PetEvolutionSuccess", false);
            PetEvolutionSuccessFrame.Instance.Init(curIndex);
            MsgPet.SendFindPetInfo(CurPet.Id);
        }
        
        public void ResponseEquipWear()
        {
            MsgPet.SendFindPetInfo(CurPet.Id);
        }
        
        public void ResponseActiveSpirit()
        {
            MsgPet.SendFindPetInfo(CurPet.Id);
        }
        
        public void ResponseRecoverySpirit()
        {
            MsgPet.SendFindPetInfo(CurPet.Id);
        }
    }
}
