/*
 * Drives the pet summon result screen: it sends single or ten-draw requests and fills the reward
 * cards when the draw result arrives. ResponseReceiveLucky shuffles the rewards and sorts each one
 * into a resource, a pet or a plain item. It adds newly drawn pets to PetMgr, then starts either
 * the single-card or the ten-card animation on PetOpenTreasureEffect. The One and Ten buttons
 * reuse the draw type and activity id stored by the last response, so they repeat the same kind of
 * draw. A coroutine reveals the single-draw buttons after a fixed delay, using the hasPet and
 * pet_info_data fields that the response handler left behind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// GUI frame named "PetOpenTreasureEffect" that holds the draw state, while
    /// PetOpenTreasureEffect.Instance owns the visuals and the card objects.
    /// </summary>
    class PetOpenTreasureEffectFrame : GUIFrame
    {
        /// <summary>
        /// Set in RegisterEvents and cleared in UnRegisteEvents, so it is non-null only while the
        /// frame's events are registered.
        /// </summary>
        public static PetOpenTreasureEffectFrame Instance = null;

        /// <summary>
        /// Until the first response arrives this stays PetCostRes, so the One and Ten buttons take
        /// the normal-lucky path with currentId.
        /// </summary>
        private MsgGift.OpenTreasureTypeE openTreasureType = MsgGift.OpenTreasureTypeE.PetCostRes;

        public int TreasureIdRes { set { treasureIdRes = value; } }
        private int treasureIdRes = 0;

        public int TreasureIdDia { set { treasureIdDia = value; } }
        private int treasureIdDia = 0;

        /// <summary>
        /// Destroyed and cleared in UnRegisteEvents if it was set.
        /// </summary>
        public Model pet = null;
        public GameObject petModel = null;
        public GameObject petEffect = null;

        public int currentId = 0; // pet summon 的 id

        /// <summary>
        /// Overwritten by every ResponseReceiveLucky and sent back only when the draw type is
        /// PetActivity.
        /// </summary>
        public int activityId = 0;

		/// <summary>
		/// Set when a drawn pet is already owned, then read and reset by OnModelEffectPlayedEnd.
		/// ResponseReceiveLucky also has a local with the same name, so only the assignment through
		/// this. reaches this field.
		/// </summary>
		public bool hasPet;

        /// <summary>
        /// Stored only for a single draw of an owned pet, so the coroutine can show that pet's
        /// decompose count; it is nulled once used.
        /// </summary>
        public s_pet_info_info.s_pet_info_info_data pet_info_data;

		public bool IsTenReceiveLuck
		{
			get { return isTenReceiveLuck;}
			set { isTenReceiveLuck = value;}
		}
		private bool isTenReceiveLuck = false;

        /// <summary>
        /// Registers the frame type under its GUI name and, when bShow is true, opens it right
        /// away.
        /// </summary>
        public static void Register(bool bShow)
        {
            App.game.guiMgr.RegisterFrame<PetOpenTreasureEffectFrame>("PetOpenTreasureEffect");
            if (bShow) App.game.guiMgr.ShowFrame("PetOpenTreasureEffect", false);
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PetOpenTreasureEffect", false);
        }
        /// <summary>
        /// Besides binding button events, this hooks the three sound callbacks into
        /// PetOpenTreasureEffect.Instance, so that component must exist before the frame registers.
        /// </summary>
        public override void RegisterEvents()
        {
            Instance = this;

            App.game.guiMgr.RegisterEvent("PetOpenTreasureEffect_One", PetOpenTreasureEffect_One);
            App.game.guiMgr.RegisterEvent("PetOpenTreasureEffect_Ten", PetOpenTreasureEffect_Ten);
            App.game.guiMgr.RegisterEvent("PetOpenTreasureEffect_Confirm", PetOpenTreasureEffect_Confirm);
            App.game.guiMgr.RegisterEvent("PetOpenTreasureEffect_EffectClickItem", PetOpenTreasureEffect_EffectClickItem);
            App.game.guiMgr.RegisterEvent("PetOpenTreasureEffect_ShowItem", PetOpenTreasureEffect_ShowItem);
            App.game.guiMgr.RegisterEvent("PetOpenTreasureEffect_Skip", PetOpenTreasureEffect_Skip);
            App.game.guiMgr.RegisterEvent("PetOpenTreasureEffect_OneEnd", PetOpenTreasureEffect_OneEnd);

            PetOpenTreasureEffect.Instance.playOneMusic = PlayOneMusic;
            PetOpenTreasureEffect.Instance.playTenMusic = PlayTenMusic;
            PetOpenTreasureEffect.Instance.playEffectMusic = PlayEffectMusic;
        }

        /// <summary>
        /// Clears the sound callbacks before Instance is nulled, so the effect component is not
        /// left calling into a frame that has been torn down.
        /// </summary>
        public override void UnRegisteEvents()
        {
            if(pet != null)
            {
                pet.DestroyModel();
                pet = null;
            }

            PetOpenTreasureEffect.Instance.playOneMusic = null;
            PetOpenTreasureEffect.Instance.playTenMusic = null;
            PetOpenTreasureEffect.Instance.playEffectMusic = null;

            Instance = null;

            App.game.guiMgr.UnRegisterEvent("PetOpenTreasureEffect_One");
            App.game.guiMgr.UnRegisterEvent("PetOpenTreasureEffect_Ten");
            App.game.guiMgr.UnRegisterEvent("PetOpenTreasureEffect_Confirm");
            App.game.guiMgr.UnRegisterEvent("PetOpenTreasureEffect_EffectClickItem");
            App.game.guiMgr.UnRegisterEvent("PetEffectAnimationPlayEnded");
            App.game.guiMgr.UnRegisterEvent("PetOpenTreasureEffect_ShowItem");
            App.game.guiMgr.UnRegisterEvent("PetOpenTreasureEffect_Skip");
            App.game.guiMgr.UnRegisterEvent("PetOpenTreasureEffect_OneEnd");
        }
        public override void Start()
        {
            base.Start();
        }
        public override void Update()
        {
            base.Update();
        }
        /// <summary>
        /// The skip button is only visible for multi-item draws, because ResponseReceiveLucky
        /// scales it to zero when there is one item.
        /// </summary>
        void PetOpenTreasureEffect_Skip(string msg)
        {
            PetOpenTreasureEffect.Instance.StropItween();
        }
        /// <summary>
        /// Closes the single-card effect before sending another one-item request, using the type
        /// and id kept from the previous response.
        /// </summary>
        void PetOpenTreasureEffect_One(string msg)
        {
            PetOpenTreasureEffect.Instance.CloseOneCardEffect();
            if (openTreasureType == MsgGift.OpenTreasureTypeE.PetActivity)
            {
                MsgGift.SendReceiveLucky(openTreasureType, false, activityId);
            }
            else
            {
                MsgGift.SendReceiveNormalLucky(currentId, false);
            }
        }
        /// <summary>
        /// msg is the pet id that ResponseReceiveLucky writes into the lookup button's Tag, so
        /// int.Parse expects a numeric string.
        /// </summary>
        void PetOpenTreasureEffect_ShowItem(string msg)
        {
            int showPetId = int.Parse(msg);

            // 单抽宠物资料
            List<s_pet_info_info.s_pet_info_info_data> petdt = s_pet_info_info.GetDataByQuery(new string[] { "id" }, new string[] { "==" }, new string[] { showPetId.ToString() });
            // The pet row's type field is used as the evolution table's pet_id; this is the same
            // key that ResponseReceiveLucky gets from the item's petid.
            List<s_pet_evolution_info.s_pet_evolution_info_data> petEvolutiondt = s_pet_evolution_info.GetDataByQuery(new string[] { "pet_id" }, new string[] { "==" }, new string[] { petdt[0].type.ToString() });
            List<s_card_box_info.s_card_box_info_data> cardBgdt = s_card_box_info.GetDataByQuery(new string[] { "rarity" }, new string[] { "==" }, new string[] { petdt[0].rarity.ToString() });

            // Set before registering and showing PetBagShow so that the bag view opens without its
            // receive effect.
            PetBagShow.displayReceiveEffect = false;
            PetBagShowFrame.Register();
            App.game.guiMgr.ShowFrame("PetBagShow", true);
            PetBagShow.Instance.lookupItem.cardFrame.spriteName = CommonTools.getPetIconBgByRarity(petdt[0].rarity);
            PetBagShow.Instance.lookupItem.SetStatus(PetBagItem.CardState.SUMMON_SUCCESS);
            PetBagShow.Instance.lookupItem.Icon.SetTexture(petdt[0].card_image);
            PetBagShow.Instance.lookupItem.spiritIcon.SetTexture(petdt[0].icon);
            PetBagShow.Instance.lookupItem.petName.text = App.game.multiLangMgr.GetText(petEvolutiondt[0].name);
            PetBagShow.Instance.lookupItem.SetStar(petdt[0].grow_pic.Split(','));
            PetBagShow.Instance.lookupItem.gameObject.transform.localPosition = Vector3.zero;
            PetBagShow.Instance.petName.gameObject.SetActive(false);

            PetBagShow.Instance.ChangePetRotation(PetBagShow.Instance.lookupItem.gameObject);
        }

        /// <summary>
        /// Same request as the One button but with the ten-draw flag set to true.
        /// </summary>
        void PetOpenTreasureEffect_Ten(string msg)
        {
            if (openTreasureType == MsgGift.OpenTreasureTypeE.PetActivity)
            {
                MsgGift.SendReceiveLucky(openTreasureType, true, activityId);
            }
            else
            {
                MsgGift.SendReceiveNormalLucky(currentId, true);
            }
        }
        void PetOpenTreasureEffect_EffectClickItem(string msg)
        {
            // msg is an index into EffectItemsList. Pet cards have ObjItemID set to 0, so only
            // plain item cards open a tooltip.
            int index = int.Parse(msg);

            if (PetOpenTreasureEffect.Instance.EffectItemsList[index].ObjItemID > 0)
            {
                ToolTipsMgr.Instance.CreateItemTips(PetOpenTreasureEffect.Instance.EffectItemsList[index].ObjItemID,
                    PetOpenTreasureEffect.Instance.EffectItemsList[index].Icon.transform.position, PetOpenTreasureEffect.Instance.EffectItemsList[index].ObjItemType);
            }
        }
        /// <summary>
        /// Tells the underlying treasure frame, if it is open, about the purchase before this frame
        /// is closed and unregistered.
        /// </summary>
        void PetOpenTreasureEffect_Confirm(string msg)
        {
            if (PetOpenTreasureFrame.Instance != null)
            {
				Debuger.LogError("----------PetOpenTreasureFrame_Set_ispurchase");
                PetOpenTreasureFrame.Instance.Set_ispurchase();
            }
            App.game.guiMgr.CloseFrame("PetOpenTreasureEffect");

            UnRegister();
        }
        /// <summary>
        /// Shuffles the three parallel arrays in place, swapping the same positions in each so that
        /// every type, id and count stays together. With one element the random index is always 0,
        /// so nothing moves.
        /// </summary>
        void IntRandom(ref lib.ItemType[] itemTypes, ref int[] item, ref int[] itemNum)
        {
            System.Random random = new System.Random();
            int ran;
            lib.ItemType type;
            int Itemid;
            int Item_num;
            int length = itemTypes.Length - 1;
            for (int i = 0; i < itemTypes.Length; i++) {
                ran = random.Next(0, length);
                if (ran != i) {
                    type = itemTypes[i];
                    itemTypes[i] = itemTypes[ran];
                    itemTypes[ran] = type;
                    Itemid = item[i];
                    item[i] = item[ran];
                    item[ran] = Itemid;
                    Item_num = itemNum[i];
                    itemNum[i] = itemNum[ran];
                    itemNum[ran] = Item_num;
                }
            }
        }

        /// <summary>
        /// Entry point for a draw result: it shuffles the rewards, builds one effect card per item
        /// and then starts the one-card or ten-card animation.
        /// </summary>
        public void ResponseReceiveLucky(MsgGift.OpenTreasureTypeE type, lib.ItemType[] itemTypes, int[] item, int[] itemNum, int id)
        {
            IntRandom(ref itemTypes, ref item, ref itemNum);

            //发送服务器数据成功后复制上一次点击的封装过的事件，用于再此请求一个数据
            openTreasureType = type;

            activityId = id;

            // Comma-separated list of item bigtype numbers that count as high quality; each entry
            // must parse as an int or the later check throws.
            string[] highquality = SysDef.GetConfig("openTreasure_high_quality").Split(',');

            bool single = false;

            // A single reward uses the one-card flow and hides the skip button by scaling it to
            // zero; any other count builds that many cards and shows skip.
            if (item.Length == 1)
            {
                single = true;
                PetOpenTreasureEffect.Instance.CreateItems(1);
                PetOpenTreasureEffect.Instance.skip.localScale = Vector3.zero;
            }
            else
            {
                PetOpenTreasureEffect.Instance.skip.localScale = Vector3.one;
                single = false;
                PetOpenTreasureEffect.Instance.CreateItems(item.Length);
            }

            string tex = string.Empty;
            string cardBg = string.Empty;
            int quality = 1;
            string name = string.Empty;

            bool isPet = false;
            bool isChip = false;

            bool isResPet = false;
            bool hasPet = false;
            string oneModelName = string.Empty;

            PetMgr.PetInfo pet = null;
            s_item_info.s_item_info_data dt = null;

            List<s_pet_info_info.s_pet_info_info_data> petdt = null;
            List<s_resources_info.s_resources_info_data> resdt = null;
            List<s_pet_evolution_info.s_pet_evolution_info_data> evolutiondt = null;
            List<s_card_box_info.s_card_box_info_data> cardBgdt = null;

            // itemTypes, item and itemNum are indexed together, so all three must be at least as
            // long as item.
            for (int i = 0; i < item.Length; i++)
            {
                // These flags are reset for each card, but isPet is not reset; the single-draw
                // branch after the loop reads isPet and isResPet.
                quality = 1;

                isChip = false;
                isResPet = false;

                // An item whose type matches a resources row is shown with that resource's icon
                // and name and keeps quality 1.
                resdt = s_resources_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { ((int)itemTypes[i]).ToString() });

                PetOpenTreasureEffect.Instance.EffectItemsList[i].NeedEffectBg = false;
                PetOpenTreasureEffect.Instance.EffectItemsList[i].NeedRes = false;

                if (resdt.Count > 0)
                {
                    tex = resdt[0].icon;
                    name = App.game.multiLangMgr.GetText(resdt[0].name);
                }
                else
                {
                    dt = s_item_info.GetDataById(item[i]);
                    // A nonzero petid marks the item as a pet card; its icon, name and card
                    // background come from the pet, evolution and card box tables.
                    if(dt.petid > 0)
                    {
                        // pet
                        petdt = s_pet_info_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { dt.petid.ToString() });
                        evolutiondt = s_pet_evolution_info.GetDataByQuery(new string[] { "pet_id" }, new string[] { "==" }, new string[] { dt.petid.ToString() });
                        cardBgdt = s_card_box_info.GetDataByQuery(new string[] { "rarity" }, new string[] { "==" }, new string[] { petdt[0].rarity.ToString() });
                        tex = petdt[0].icon;
                        name = App.game.multiLangMgr.GetText(evolutiondt[0].name);

                        PetOpenTreasureEffect.Instance.EffectItemsList[i].petResIcon.SetTexture(dt.icon);
                        // The decompose count is shown only on cards whose NeedRes is set, which
                        // happens when the pet is already owned.
                        PetOpenTreasureEffect.Instance.EffectItemsList[i].PetResNum = petdt[0].decompose_itemid_number.ToString();

                        int count = PetMgr.Instance.GetPetCount();
                        // Linear search of owned pets by id: a match marks the card as a duplicate
                        // and sets both the local and the field hasPet.
                        for (int k = 0; k < count; k++)
                        {
                            pet = PetMgr.Instance.GetPetByIndex(k);
                            if (pet.Id == dt.petid)
                            {
                                PetOpenTreasureEffect.Instance.EffectItemsList[i].NeedRes = true;

                                isResPet = true;
                                hasPet = true;
                                this.hasPet = true;

                                break;
                            }
                        }

                        isPet = true;

                        /*新增宠物*/
                        List<s_pet_evolution_info.s_pet_evolution_info_data> s_pet_evolution_dt_list = s_pet_evolution_info.GetDataByQuery(new string[] { "pet_id" }, new string[] { "==" }, new string[] { dt.petid.ToString() });
                        // A pet that is not owned yet is added straight to the local PetMgr with
                        // zeroed stats, rank 0 and the step-1 promotion rate, then recorded in
                        // owePetId.
                        if (isResPet == false)
                        {
                            PetMgr.PetInfo p = new PetMgr.PetInfo();
                            p.Id = dt.petid;
                            p.fight = 0;
                            p.defend = false;
                            p.follow = false;
                            p.quality = petdt[0].rarity;
                            p.combat = 0;
                            p.level = 0;
                            p.curExp = 0;
                            PetMgr.Instance.AddPet(p);
                            // AddPet appends, so the new pet is taken back from the last index
                            // before its rank is set.
                            int lastPetIndex = PetMgr.Instance.petInfoList.Count - 1;
                            p = PetMgr.Instance.GetPetByIndex(lastPetIndex);
                            PetMgr.Instance.SetRank(lastPetIndex, 0);

                            // 初始化宠物的升阶成功率
                            List<s_pet_step_info.s_pet_step_info_data> dt_list = s_pet_step_info.GetDataByQuery(new string[] { "stepNum" }, new string[] { "==" }, new string[] { 1.ToString() });
                            if (dt_list.Count > 0)
                            {
                                p.promoteSuccessRate = dt_list[0].basicSuccessRate;
                            }

                            // 抽到的宠物
                            App.game.localUserData.owePetId.Add(dt.petid);
                        }
                        //宠物卡牌背景
                        cardBg = cardBgdt[0].Card_box_c;

                        PetOpenTreasureEffect.Instance.EffectItemsList[i].NeedEffectBg = true;
                    }
                    else
                    {
                        tex = dt.icon;
                        name = App.game.multiLangMgr.GetText(dt.name);
                        quality = dt.quality;
                        // Any drawn item of quality 5 or higher sets the CommentFrame flag.
                        if (quality >= 5)
                        {
							CommentFrame.SetPetqualitygreaterthan5 (true);
                        }
                        // After this loop inthigh is less than highquality.Length only if
                        // dt.bigtype is in the config list. For example, with the list 2,5 and
                        // bigtype 5, the loop stops at 1 and the card gets the effect background
                        // if quality is 4 or more.
                        int inthigh = 0;
                        for (; inthigh < highquality.Length; inthigh++)
                        {
                            if (int.Parse(highquality[inthigh]) == dt.bigtype)
                            {
                                break;
                            }
                        }

                        if (inthigh < highquality.Length && quality >= 4)
                        {
                            PetOpenTreasureEffect.Instance.EffectItemsList[i].NeedEffectBg = true;
                        }
                        else
                        {
                            PetOpenTreasureEffect.Instance.EffectItemsList[i].NeedEffectBg = false;
                        }

                        // Items of bigtype 3 get the chip overlay.
                        if (dt.bigtype == 3)
                        {
                            isChip = true;
                        }
                    }
                }

                PetOpenTreasureEffect.Instance.EffectItemsList[i].SetIcon(tex);

                PetOpenTreasureEffect.Instance.EffectItemsList[i].SetChipEnable(isChip);

                // Pet cards are Goods items with a petid, or items of type Pets; they hide the
                // generic item visuals and show the pet card instead.
                if ((itemTypes[i] == lib.ItemType.Goods && dt.petid > 0) || itemTypes[i] == lib.ItemType.Pets)
                {
                    PetOpenTreasureEffectItem tempItem = PetOpenTreasureEffect.Instance.EffectItemsList[i];

                    PetOpenTreasureEffect.Instance.EffectItemsList[i].SetPetIconBg(true);
                    PetOpenTreasureEffect.Instance.EffectItemsList[i].SetQuality(cardBg);
                    PetOpenTreasureEffect.Instance.EffectItemsList[i].ObjItemID = 0;
                    PetOpenTreasureEffect.Instance.EffectItemsList[i].ItemNum = string.Empty;
                    PetOpenTreasureEffect.Instance.EffectItemsList[i].ObjItemType = 0;

                    // Visibility is switched through localScale here, not by deactivating objects:
                    // zero hides a part and one shows it.
                    tempItem.bg.transform.localScale = Vector3.zero;
                    tempItem.petIconBg.transform.localScale = Vector3.zero;
                    tempItem.effectBg.transform.localScale = Vector3.zero;
                    tempItem.Icon.transform.localScale = Vector3.zero;
                    tempItem.iconChip.transform.localScale = Vector3.zero;
                    tempItem.itemNum.transform.localScale = Vector3.zero;
                    tempItem.petItem.transform.localScale = Vector3.one;

                    tempItem.petItem.Icon.SetTexture(petdt[0].card_image);
                    tempItem.petItem.cardFrame.spriteName = CommonTools.getPetIconBgByRarity(petdt[0].rarity);
                    tempItem.petItem.Name = App.game.multiLangMgr.GetText(evolutiondt[0].name);
                    tempItem.petItem.SetStar(petdt[0].grow_pic.Split(','));
                    tempItem.petItem.SetStatus(PetBagItem.CardState.SUMMON_SUCCESS);
                    // Effect names are built from the pet's card_effect suffix, one for the back
                    // effect and one for the show effect.
                    tempItem.petItem.effectName = "fx_ui_chouka_beihou_" + petdt[0].card_effect;
                    // The lookup button carries the pet id, which PetOpenTreasureEffect_ShowItem
                    // parses to open the bag view.
                    tempItem.petItem.lookupBtn.Tag = petdt[0].id.ToString();
                    tempItem.petItem.lookupBtn.EventName = "PetOpenTreasureEffect_ShowItem";
                    tempItem.petItem.showEffectName = "fx_ui_chouka_" + petdt[0].card_effect;
                    tempItem.SetPetShowInfo(cardBgdt[0].Card_box_c, petdt[0].icon);
                }
                else
                {
                    PetOpenTreasureEffect.Instance.EffectItemsList[i].SetPetIconBg(false);
                    PetOpenTreasureEffect.Instance.EffectItemsList[i].SetQuality(CommonTools.GetItemQualityBg(quality));
                    // Plain items keep their id and type so that clicking them opens an item
                    // tooltip, and show their count as "x" followed by the number.
                    PetOpenTreasureEffect.Instance.EffectItemsList[i].ObjItemID = item[i];
                    PetOpenTreasureEffect.Instance.EffectItemsList[i].ItemNum = "x" + itemNum[i];
                    PetOpenTreasureEffect.Instance.EffectItemsList[i].ObjItemType = (int)lib.ItemType.Goods;
                }

                PetOpenTreasureEffect.Instance.EffectItemsList[i].Title = name;
            }

            // The single path fills the dedicated card with the pet data for item[0]; with more
            // than one item, only the ten-card animation starts.
            if (single)
            {
                PetOpenTreasureEffect.Instance.PlayOne(isPet);

                dt = s_item_info.GetDataById(item[0]);
                if (isPet)
                {
                    petdt = s_pet_info_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { dt.petid.ToString() });
                    evolutiondt = s_pet_evolution_info.GetDataByQuery(new string[] { "pet_id" }, new string[] { "==" }, new string[] { dt.petid.ToString() });
                    cardBgdt = s_card_box_info.GetDataByQuery(new string[] { "rarity" }, new string[] { "==" }, new string[] { petdt[0].rarity.ToString() });

                    PetOpenTreasureEffect.Instance.oneCardShowEffect = "fx_ui_chouka_" + petdt[0].card_effect;
                    // For an owned pet the row is saved in pet_info_data so the coroutine can show
                    // its decompose count later; the resource display stays off until then.
                    if (isResPet)
                    {
                        pet_info_data = petdt[0];
                        PetOpenTreasureEffect.Instance.SetOnePetResEnable(false);
                    }
                    else
                    {
                        PetOpenTreasureEffect.Instance.SetOnePetResEnable(false);
                    }
                    PetOpenTreasureEffect.Instance.OnePetName = string.Empty;
                    oneModelName = petdt[0].model;

                    PetBagItem petitem = PetOpenTreasureEffect.Instance.card.GetComponent<PetBagItem>();
                    petitem.Icon.SetTexture(petdt[0].card_image);
                    petitem.cardFrame.spriteName = CommonTools.getPetIconBgByRarity(petdt[0].rarity);
                    petitem.Name = App.game.multiLangMgr.GetText(evolutiondt[0].name);
                    petitem.SetStar(petdt[0].grow_pic.Split(','));
                    petitem.SetStatus(PetBagItem.CardState.SUMMON_SUCCESS);
                    petitem.effectName = "fx_ui_chouka_beihou_" + petdt[0].card_effect;
                    petitem.lookupBtn.Tag = petdt[0].id.ToString();
                    petitem.lookupBtn.EventName = "PetOpenTreasureEffect_ShowItem";
                }
            }
            else
            {
                // The local hasPet is true if any card in the batch is an owned pet.
                PetOpenTreasureEffect.Instance.SetTenPetResEnable(hasPet);
                PetOpenTreasureEffect.Instance.PlayTen();
            }
            // Runs for both single and multi draws, so the delayed reveal and the OneEnd event
            // happen each time.
            UpdatePetModel(oneModelName);
        }

        void PlayOneMusic()
        {
            App.game.guiMgr.PlayMenuSound("OpenTreasureOneMusic");
        }

        void PlayTenMusic()
        {
            App.game.guiMgr.PlayMenuSound("OpenTreasureTenMusic");
        }

        /// <summary>
        /// The model name is not used; this only starts the reveal coroutine on the effect
        /// component, so the coroutine stops if that component is disabled or destroyed.
        /// </summary>
        void UpdatePetModel(string modelName)
        {
            PetOpenTreasureEffect.Instance.StartCoroutine(OnModelEffectPlayedEnd());
        }

        /// <summary>
        /// Plays the summon sound, waits 3.2 seconds and then shows the single-card name, confirm
        /// and one-more buttons. If the hasPet field was set, it also shows the resource count and
        /// then resets the field and pet_info_data for the next draw.
        /// </summary>
        IEnumerator OnModelEffectPlayedEnd()
        {
            App.game.guiMgr.PlayMenuSound("pet_zhaohuan");
            yield return new WaitForSeconds(3.2f);

            PetOpenTreasureEffect.Instance.onePetName.transform.localScale = Vector3.one;
            PetOpenTreasureEffect.Instance.oneConfirmBtn.localScale = Vector3.one;
            PetOpenTreasureEffect.Instance.oneBtn.localScale = Vector3.one;

            if (hasPet == true)
            {
                PetOpenTreasureEffect.Instance.SetOnePetResEnable(true);

                if (pet_info_data != null)
                {
                    PetOpenTreasureEffect.Instance.OnePetResNum = pet_info_data.decompose_itemid_number.ToString();
                }

                hasPet = false;
                pet_info_data = null;
            }
            // The OneEnd event has an empty handler in this frame.
            App.game.guiMgr.sendEvnet("PetOpenTreasureEffect_OneEnd", string.Empty);
        }

        void PetOpenTreasureEffect_OneEnd(string msg)
        {
        }

        /// <summary>
        /// Assigned to the effect component's playEffectMusic callback and plays the same summon
        /// sound that the coroutine plays.
        /// </summary>
        void PlayEffectMusic()
        {
            App.game.guiMgr.PlayMenuSound("pet_zhaohuan");
        }
    }
}
