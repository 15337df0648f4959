/*
 * Builds and drives the pet bag screen, where pets from the s_pet_info_info table are laid out as
 * pages of four card slots. InitStart fills PetD from the table, creates the page widgets and
 * marks each card as owned, summoned or empty. Clicks arrive as a number that packs the page and
 * slot together, and that number is kept in selIndex. PetBag_Buy sends a buy request for a fully
 * charged card. ResponseBuy later decodes the same selIndex to register the new pet with PetMgr,
 * show it in the PetBagShow frame and refresh the page's "all taken" overlay.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    class PetBagFrame : GUIFrame
    {
        /// <summary>
        /// Maps a 1-based page number (lottype) to the pet type ids in its four slots, positioned
        /// by lottype_paixu - 1. A slot left at 0 has no pet; InitStart hides its button.
        /// </summary>
        public Dictionary<int, List<int>> PetD = new Dictionary<int, List<int>>();

        public static PetBagFrame Instance = null;

        /// <summary>
        /// Packed click value: hundreds give the zero-based page and the remainder gives the slot.
        /// ResponseBuy decodes this field instead of taking an argument, so it relies on the most
        /// recent PetBag_Buy or PetBag_ClickItem.
        /// </summary>
        private int selIndex = 0;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PetBagFrame>("PetBag");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PetBag", false);
        }

        public override void RegisterEvents()
        {
            // Instance is published here rather than at construction, so it is non-null only
            // between RegisterEvents and UnRegisteEvents.
            Instance = this;

            App.game.guiMgr.RegisterEvent("PetBag_Buy", PetBag_Buy);
            App.game.guiMgr.RegisterEvent("PetBag_ClickItem", PetBag_ClickItem);
            // CARD_LOOKUP shares the click handler, so both events open the same detail view.
            App.game.guiMgr.RegisterEvent("CARD_LOOKUP", PetBag_ClickItem);
            App.game.guiMgr.RegisterEvent("PetBag_Tips", PetBag_Tips);
        }

        public override void UnRegisteEvents()
        {
            // Emptying PetD lets the next Start rebuild every page from the tables instead of
            // writing into stale slots.
            foreach (int key in PetD.Keys)
            {
                PetD[key].Clear();
            }
            PetD.Clear();

            Instance = null;

            App.game.guiMgr.UnRegisterEvent("PetBag_Buy");
            App.game.guiMgr.UnRegisterEvent("PetBag_ClickItem");
            App.game.guiMgr.UnRegisterEvent("CARD_LOOKUP");
            App.game.guiMgr.UnRegisterEvent("PetBag_Tips");
        }

        public override void Start()
        {
            base.Start();
            InitStart();
        }

        public override void Update()
        {
            base.Update();
        }

        public void PetBag_Close()
        {
            // Closes the frame before dropping its registration, which runs UnRegisteEvents and
            // clears the cached data.
            App.game.guiMgr.CloseFrame("PetBag");
            UnRegister();
        }

        private void PetBag_Buy(string msg)
        {
            // An empty message carries no slot, so nothing is parsed or sent.
            if (msg == string.Empty)
            {
                return;
            }

            selIndex = int.Parse(msg);
            // Decodes the packed slot. For example, "102" gives type 2 and index 2, so the pet is
            // PetD[2][2] and the widget page is GetPetBagTypeItem(1).
            int type = (selIndex / 100) + 1;
            int index = selIndex % 100;

            int petId = PetD[type][index];

            // The buy request is sent only when the card's progress bar is full, meaning a percent
            // of at least 1. A partly filled card is ignored silently.
            if (GetProgressBarPercent(PetBag.Instance.petBagTypes.GetPetBagTypeItem(type - 1).GetPetBagItem(index)) < 1)
            {
                return;
            }
            else
            {
                // Only the request goes out here. The bag and PetMgr are updated when the reply
                // reaches ResponseBuy.
                MsgPet.SendBuy(petId);
            }   
        }

        private void PetBag_ClickItem(string msg)
        {
            selIndex = int.Parse(msg);
            int type = (selIndex / 100) + 1;
            int index = selIndex % 100;

            int petId = PetD[type][index];

            //获取宠物信息
            List<s_pet_info_info.s_pet_info_info_data> pets = s_pet_info_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { petId.ToString() });

            PetBagType curType = PetBag.Instance.petBagTypes.GetPetBagTypeItem(type - 1);
            PetBagItem curItem = curType.GetPetBagItem(index);

            // The flag is cleared before the frame is shown, so PetBagShow opens in look-up mode
            // rather than with the receive effect.
            PetBagShow.displayReceiveEffect = false;

            PetBagShowFrame.Register();
            App.game.guiMgr.ShowFrame("PetBagShow", true);

            // Copies the clicked card's appearance onto PetBagShow's look-up card so both cards
            // look the same.
            PetBagShow.Instance.lookupItem.cardFrame.spriteName = curItem.cardFrame.spriteName;
            PetBagShow.Instance.lookupItem.percentNumLab.text = curItem.percentNumLab.text;
            PetBagShow.Instance.lookupItem.SetStatus(curItem.cardState);
            if (curItem.cardState == PetBagItem.CardState.UNSUMMONABLE)
            {
                // The source bar's width is turned into a fraction with its own Change, then back
                // into a width with the target's Change. This keeps the same fill even if the two
                // bars have different full widths.
                float percent = curItem.Change.GetPercent(curItem.pgForeground.width);
                PetBagShow.Instance.lookupItem.pgForeground.width = (int)PetBagShow.Instance.lookupItem.Change.GetVal(percent);
            }
            PetBagShow.Instance.lookupItem.Icon.SetTexture(curItem.Icon.TextureName);
            PetBagShow.Instance.lookupItem.spiritIcon.SetTexture(curItem.spiritIcon.TextureName);
            PetBagShow.Instance.lookupItem.petName.text = curItem.petName.text;
            PetBagShow.Instance.lookupItem.SetStar(curItem.starsName);
            PetBagShow.Instance.petName.text = curItem.petName.text;

            // Centres the look-up card and hides the separate name label before handing the card
            // to ChangePetRotation.
            PetBagShow.Instance.lookupItem.gameObject.transform.localPosition = Vector3.zero;
            PetBagShow.Instance.petName.gameObject.SetActive(false);

            PetBagShow.Instance.ChangePetRotation(PetBagShow.Instance.lookupItem.gameObject);
        }

        void InitStart()
        {
            int count = s_pet_info_info.GetDataCount();
            s_pet_info_info.s_pet_info_info_data tempData = null;
            int key = 0;
            for (int i = 0; i < count; i++)
            {
                // Table ids are taken to run from 1 to GetDataCount() without gaps.
                tempData = s_pet_info_info.GetDataById(i + 1);
                key = tempData.lottype;//获取宠物所在背包页数
                // Pets with lottype 0 belong to no page and are left out of the bag.
                if (key == 0)
                {
                    continue;
                }
                if (!PetD.ContainsKey(key))
                {
                    // Every page gets exactly four slots, so lottype_paixu must be 1 to 4. Slots
                    // the table never fills keep the value 0.
                    List<int> list = new List<int>()
                    {
                        0, 0, 0, 0
                    };
                    PetD.Add(key, list);
                }
                PetD[key][tempData.lottype_paixu - 1] = tempData.type;
            }

            // Page numbers must run 1..N with no gap, because PetD[i + 1] is indexed directly.
            // Each entry is the slot count, which is 4 here.
            int[] types = new int[PetD.Count];
            for (int i = 0; i < types.Length; i++)
            {
                types[i] = PetD[i + 1].Count;
            }

            PetBag.Instance.petBagTypes.CreatePetTypeItems(PetD.Count, types);

            PetBagType tempType = null;
            PetBagItem tempItem = null;
            List<s_pet_evolution_info.s_pet_evolution_info_data> petEvolutions = null;
            List<s_pet_info_info.s_pet_info_info_data> pets = null;
            int petId = 0, rare = 0, career = 0, quality = 0;
            bool isCanShield = true;
            for (int i = 0; i < types.Length; i++)
            {
                tempType = PetBag.Instance.petBagTypes.GetPetBagTypeItem(i);
                isCanShield = true;

                List<s_pet_info_info.s_pet_info_info_data> data = s_pet_info_info.GetDataByQuery(new string[] { "lottype" },
                    new string[] { "==" }, new string[] { (i + 1).ToString() });
                // The page title comes from the description of the first table row on that page.
                tempType.Title = App.game.multiLangMgr.GetText(data[0].lotdescribe);

                for (int j = 0; j < types[i]; j++)
                {
                    tempItem = tempType.GetPetBagItem(j);
                    petId = PetD[i + 1][j];
                    if (petId > 0)
                    {
                        pets = s_pet_info_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { petId.ToString() });
                        petEvolutions = s_pet_evolution_info.GetDataByQuery(new string[] { "pet_id" }, new string[] { "==" }, new string[] { petId.ToString() });


                        // Ownership is read from localUserData.owePetId, while the summoned state
                        // comes from PetMgr. A card can therefore be owned and shown without yet
                        // being summoned.
                        bool hasPet = IfHasTargetPet(petId);
                        tempItem.setButtonActive(hasPet);

                        if (hasPet)
                        {
                            //设置宠物按钮卡片背景颜色，及该宠物品质等属性
                            tempItem.cardFrame.spriteName = CommonTools.getPetIconBgByRarity(pets[0].rarity);
                            tempItem.Icon.SetTexture(pets[0].card_image);
                            tempItem.Name = App.game.multiLangMgr.GetText(petEvolutions[0].name);
                            tempItem.SetStar(pets[0].grow_pic.Split(new char[] { ',' }));
                        }

                        //增加蒙页
                        if (PetMgr.Instance.GetPetById(petId) != null)
                        {
                            tempItem.SetStatus(PetBagItem.CardState.SUMMONED);
                        }
                        else
                        {
                            isCanShield = false;
                        }
                    }
                    else
                    {
                        tempItem.setButtonActive(false);
                        isCanShield = false;
                    }
                }

                // The scale toggles the page's "whole taken" overlay: one shows it and zero hides
                // it.
                if (isCanShield)
                {
                    tempType.wholeTakenTrans.localScale = Vector3.one;
                }
                else
                {
                    tempType.wholeTakenTrans.localScale = Vector3.zero;
                }
            }
        }

        public void ResponseBuy()
        {
            // Decodes the selIndex stored by the earlier buy click, using the same split as
            // PetBag_Buy.
            int type = (selIndex / 100) + 1;
            int index = selIndex % 100;

            int petId = PetD[type][index];

            PetBagType petBagType = PetBag.Instance.petBagTypes.GetPetBagTypeItem(type - 1);
            PetBagItem curItem = petBagType.GetPetBagItem(index);
            curItem.SetStatus(PetBagItem.CardState.SUMMONED);

            //获取对应星级
            List<s_pet_evolution_info.s_pet_evolution_info_data> petEvolutions = s_pet_evolution_info.GetDataByQuery
                (new string[] { "pet_id" }, new string[] { "==" }, new string[] { petId.ToString() });

            // The new pet starts with zero level, experience and combat. Only its quality comes
            // from the first evolution row for this pet id.
            PetMgr.PetInfo petInfo = new PetMgr.PetInfo();
            petInfo.Id = petId;
            petInfo.fight = 0;
            petInfo.defend = false;
            petInfo.follow = false;
            petInfo.quality = petEvolutions[0].quality;
            petInfo.combat = 0;
            petInfo.level = 0;
            petInfo.curExp = 0;
            PetMgr.Instance.AddPet(petInfo);
            // quality here holds the last index of petInfoList. GetPetByIndex and SetRank(..., 0)
            // then act on that last entry.
            int quality = PetMgr.Instance.petInfoList.Count - 1;
            petInfo = PetMgr.Instance.GetPetByIndex(quality);
            PetMgr.Instance.SetRank(quality, 0);

            // The promote success rate is taken from the stepNum 1 row when such a row exists.
            // Otherwise the value set by PetMgr is kept.
            List<s_pet_step_info.s_pet_step_info_data> petSteps = s_pet_step_info.GetDataByQuery(new string[] { "stepNum" }, new string[] { "==" }, new string[] { 1.ToString() });
            if (petSteps.Count > 0)
            {
                petInfo.promoteSuccessRate = petSteps[0].basicSuccessRate;
            }

            List<s_pet_info_info.s_pet_info_info_data> pets = s_pet_info_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { petInfo.Id.ToString() });

            // Unlike the look-up path, the flag is set to true so PetBagShow opens with the
            // receive effect. The card is framed with the "cardbox_gold" sprite.
            PetBagShow.displayReceiveEffect = true;
            PetBagShowFrame.Register();
            App.game.guiMgr.ShowFrame("PetBagShow", false);
            PetBagShow.Instance.receiveItem.cardFrame.spriteName = "cardbox_gold";
            PetBagShow.Instance.receiveItem.Icon.SetTexture(curItem.Icon.TextureName);
            PetBagShow.Instance.receiveItem.spiritIcon.SetTexture(curItem.spiritIcon.TextureName);
            PetBagShow.Instance.receiveItem.SetStatus(PetBagItem.CardState.SUMMONED);
            PetBagShow.Instance.receiveItem.SetStar(curItem.starsName);
            PetBagShow.Instance.receiveItem.petName.text = curItem.petName.text;
            PetBagShow.Instance.petName.text = curItem.petName.text;
            PetBagShowFrame.Instance.PlayCardEffect(pets[0].card_effect);

            // Recording the id in owePetId makes IfHasTargetPet report the pet as owned the next
            // time InitStart builds the bag.
            App.game.localUserData.owePetId.Add(petId);

            bool isCanShield = true;
            // Only the bought pet's page is checked again. Other pages keep the overlay state
            // InitStart gave them.
            for (int i = 0; i < PetD[type].Count; i++)
            {
                if (PetMgr.Instance.GetPetById(PetD[type][i]) == null)
                {
                    isCanShield = false;
                }
            }
            if (isCanShield)
            {
                petBagType.wholeTakenTrans.localScale = Vector3.one;
            }
            else
            {
                petBagType.wholeTakenTrans.localScale = Vector3.zero;
            }
        }

        /// <summary>
        /// Writes the given power into the combat field of PetMgr's record for petId.
        /// </summary>
        public void UpdatePower(int petId, int power)
        {
            PetMgr.PetInfo petInfo = PetMgr.Instance.GetPetById(petId);
            petInfo.combat = power;
        }

        public float GetProgressBarPercent(PetBagItem item)
        {
            // Converts the bar's current foreground width into a fraction through the item's
            // Change. PetBag_Buy treats 1 as full.
            float percent = item.Change.GetPercent(item.pgForeground.width);
            return percent;
        }

        private bool IfHasTargetPet(int petID)
        {
            // A linear search over the owned-pet list that stops at the first match.
            foreach (int val in App.game.localUserData.owePetId)
            {
                if (val == petID)
                {
                    return true;
                }
            }
            return false;
        }

        private void PetBag_Tips(string msg)
        {
            ShowTips(msg);
        }

        void ShowTips(string tag)
        {
            // Every tip event shows the same multi-language text, id 21000311, in a common dialog.
            CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(21000311), string.Empty, null);
        }
    }
}
