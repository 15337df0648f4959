/*
 * Runs the pet-equipment synthesis window, keeping three views of equipment in memory: items worn
 * by pets, bag equipment grouped by item Id, and the slots currently filled for a synthesis, keyed
 * by slot index. Start builds the worn and bag lists from the pet and bag managers. Button events
 * then move entries between those lists and the slots, and every move ends by re-sorting,
 * redrawing the slots with RefreshResList and rebuilding the visible list with UpdateEquipList.
 * The item in slot 0 selects the recipe, looked up by its Id as "frontid", which gives the coin
 * cost, the result item and the type and quality the other slots must share. SynthesizeEquip sends
 * the request once all slots are full and the coin suffices, and ResponseSynth applies the result
 * locally, optionally repeating while the slots still hold stock.
 */
namespace Seed
{
    using Seed;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Frame registered under "PetEquipSynthesise". Instance points to it from RegisterEvents until
    /// UnRegisteEvents clears it. It reads and writes widgets on PetEquipSynthesise.Instance, so
    /// that view must exist before Start runs.
    /// </summary>
    internal class PetEquipSynthesiseFrame : GUIFrame
    {
        /// <summary>
        /// Set in RegisterEvents and cleared in UnRegisteEvents, so it is null while the frame is
        /// not registered.
        /// </summary>
        public static PetEquipSynthesiseFrame Instance = null;
        /// <summary>
        /// Equipment currently on pets, one entry per equipped item, carrying the owning pet's Id
        /// and quality. An entry leaves this list while it sits in a slot and comes back when
        /// picked off.
        /// </summary>
        public List<PetMgr.PetEquipS> wearIds = new List<PetMgr.PetEquipS>();
        /// <summary>
        /// Bag equipment grouped by item Id, with num holding how many copies are still available
        /// outside the slots. Entries whose num reaches zero are removed rather than kept at zero.
        /// </summary>
        public List<PetMgr.PetEquipS> bagEquipList = new List<PetMgr.PetEquipS>();
        /// <summary>
        /// Flat list with one entry per copy of each bag equipment item, rebuilt by
        /// AddAllEquipFromBag. num is left at its default here, and InitStart regroups these
        /// entries into bagEquipList.
        /// </summary>
        public List<PetMgr.PetEquipS> allBagIds = new List<PetMgr.PetEquipS>();
        /// <summary>
        /// Synthesis slots keyed by slot index from zero up to the slot count minus one, with a key
        /// missing when its slot is empty. Slot 0 decides the recipe, and num on a slot counts how
        /// many synthesis rounds that slot can still feed, for example 2 after a one-key dispersal
        /// of ten copies into five slots.
        /// </summary>
        public Dictionary<int, PetMgr.PetEquipS> compoundIds = new Dictionary<int, PetMgr.PetEquipS>();
        /// <summary>
        /// Item Id to highlight after the next list rebuild. UpdateEquipList turns a match into
        /// selIndex and always resets this to 0.
        /// </summary>
        private int synthId;
        /// <summary>
        /// Index in the visible list of the item to select, or -1 for none.
        /// </summary>
        public int selIndex = -1;
        private int maxBagCount = 60;
        /// <summary>
        /// Number of single-copy entries found in the bag when the frame started.
        /// </summary>
        private int originBagCount;
        /// <summary>
        /// Slot count used when returning every slot, and used in UpdateEquipList as the number of
        /// matching copies a synthesis needs.
        /// </summary>
        private int totalResCount = 5;
        private EquipTypeE tabType = EquipTypeE.WEAR;
        /// <summary>
        /// True while one-key synthesis runs, so ResponseSynth keeps sending requests until slot 0
        /// runs out.
        /// </summary>
        private bool synthesizeInOneKey;

        /// <summary>
        /// Collects bag pet equipment and expands each stack into one entry per copy, so a stack of
        /// 3 becomes three entries with the same Id. The list is sorted with
        /// PetMgr.ComparePetEquipFunc and then reversed, so it ends in the comparer's descending
        /// order.
        /// </summary>
        public void AddAllEquipFromBag()
        {
            this.allBagIds.Clear();
            s_item_info.s_item_info_data dataById = null;
            int itemsCount = BagMgr.Instance.GetItemsCount();
            BagInfo item = null;
            for (int i = 0; i < itemsCount; i++)
            {
                item = BagMgr.Instance.GetItemByIndex(i);
                // Only bag entries whose bigtype is 2 are taken as pet equipment here.
                if (item.bigtype == 2)
                {
                    for (int j = 0; j < item.itemNum; j++)
                    {
                        // The lookup does not depend on j, so every copy of a stack gets identical
                        // fields from the item table.
                        dataById = s_item_info.GetDataById(item.itemId);
                        PetMgr.PetEquipS s;
                        s = new PetMgr.PetEquipS {
                            Id = dataById.id,
                            bigType = dataById.bigtype,
                            quality = dataById.petquality,
                            ownPetId = 0,
                            ownPetQuality = 0
                        };
                        this.allBagIds.Add(s);
                    }
                }
            }
            this.allBagIds.Sort(new Comparison<PetMgr.PetEquipS>(PetMgr.ComparePetEquipFunc));
            this.allBagIds.Reverse();
        }

        /// <summary>
        /// Merges one copy into bagEquipList by item Id. When an entry with the same Id exists, its
        /// num grows by exactly one whatever equip.num holds, so callers returning several copies
        /// call this once per copy. Otherwise equip is appended with its own num.
        /// </summary>
        private void AddEquipToEquipBagList(PetMgr.PetEquipS equip)
        {
            bool flag = false;
            for (int i = 0; i < this.bagEquipList.Count; i++)
            {
                if (this.bagEquipList[i].Id == equip.Id)
                {
                    // PetEquipS is a struct, so the entry is copied, changed and written back.
                    // Changing the copy alone would leave the list unchanged.
                    PetMgr.PetEquipS s = this.bagEquipList[i];
                    s.num++;
                    this.bagEquipList[i] = s;
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                this.bagEquipList.Add(equip);
            }
        }

        /// <summary>
        /// Sums num over all grouped bag entries, giving the count of bag copies not placed in
        /// slots.
        /// </summary>
        private int GetPetBagEquipTotalNumber()
        {
            int total = 0;
            for (int i = 0; i < this.bagEquipList.Count; i++)
            {
                total += this.bagEquipList[i].num;
            }
            return total;
        }

        /// <summary>
        /// Publishes Instance and binds each named button event of the window to its handler. It
        /// also adds a sync callback that keeps the currency labels current. UnRegisteEvents undoes
        /// these registrations.
        /// </summary>
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("PetEquipSynthesise_synth", new GUIMgr.ButtonEvent(this.PetEquipSynthesise_synth));
            App.game.guiMgr.RegisterEvent("PetEquipSynthesise_OneSynth", new GUIMgr.ButtonEvent(this.PetEquipSynthesise_OneSynth));
            App.game.guiMgr.RegisterEvent("PetEquipSynthesise_Pick", new GUIMgr.ButtonEvent(this.PetEquipSynthesise_Pick));
            App.game.guiMgr.RegisterEvent("PetEquipSynthesise_PickOff", new GUIMgr.ButtonEvent(this.PetEquipSynthesise_PickOff));
            App.game.guiMgr.RegisterEvent("PetEquipSynthesise_ClickSythItem", new GUIMgr.ButtonEvent(this.PetEquipSynthesise_ClickSythItem));
            App.game.guiMgr.RegisterEvent("PetEquipSynthesise_Wear_Tab", new GUIMgr.ButtonEvent(this.PetEquipSynthesise_Wear_Tab));
            App.game.guiMgr.RegisterEvent("PetEquipSynthesise_Bag_Tab", new GUIMgr.ButtonEvent(this.PetEquipSynthesise_Bag_Tab));
            App.game.guiMgr.RegisterEvent("PetEquipSynthesise_OnePickOff", new GUIMgr.ButtonEvent(this.PetEquipSynthesise_OnePickOff));
            App.game.guiMgr.RegisterEvent("PetEquipSynthesise_Tips", new GUIMgr.ButtonEvent(this.PetEquipSynthesise_Tips));
            App.game.localUserData.RegisterSyncLab(new LocalUserData.SyncLab(this.ResourceSynchronize));
        }

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PetEquipSynthesiseFrame>("PetEquipSynthesise");
        }

        /// <summary>
        /// Refreshes one currency label when local user data reports a sync. Other sync types are
        /// ignored, and the item argument is not used.
        /// </summary>
        private void ResourceSynchronize(profile.Sync.SyncType type, int item)
        {
            switch (type)
            {
                case profile.Sync.SyncType.BlueDiamond:
                    PetEquipSynthesise.Instance.diamondlabel.text = App.game.localUserData.Diaminds_Blue.ToString();
                    break;

                case profile.Sync.SyncType.Gold:
                    PetEquipSynthesise.Instance.coinlabel.text = CommonTools.NumberFormat(App.game.localUserData.Coin);
                    break;
            }
        }

        /// <summary>
        /// Applies a finished synthesis locally. The recipe for slot 0's Id gives queenid, the
        /// resulting item. That item is announced in a tip and put where slot 0's item came from:
        /// into the pet's equipment and wearIds if it was worn, or into bagEquipList otherwise.
        /// Each slot's num then drops by one. When slot 0 reaches zero the slots are cleared;
        /// otherwise one-key mode sends the next request straight away, so five slots of num 2 give
        /// two rounds.
        /// </summary>
        public void ResponseSynth()
        {
            string[] keys = new string[] { "frontid" };
            string[] oper = new string[] { "==" };
            string[] value = new string[1];
            value[0] = compoundIds[0].Id.ToString();
            List<s_pet_compound_info.s_pet_compound_info_data> list = s_pet_compound_info.GetDataByQuery(keys, oper, value);
            s_item_info.s_item_info_data dataById = s_item_info.GetDataById(list[0].queenid);
            string tip = App.game.multiLangMgr.GetText("hint_compound_success", new string[] { App.game.multiLangMgr.GetText(dataById.name, null) });
            ObtainTipsFrame.AddStringTip(tip);
            PetMgr.PetInfo petByIndex;
            PetMgr.PetEquipS s2;
            int num4;
            int num5;
            // Worn case: the result replaces the consumed item in the same pet equipment slot, so
            // the pet keeps wearing the upgraded item.
            if (compoundIds[0].isWear)
            {
                petByIndex = PetMgr.Instance.GetPetById(compoundIds[0].ownPetId);
                s2 = new PetMgr.PetEquipS {
                    Id = dataById.id,
                    bigType = dataById.bigtype,
                    quality = dataById.petquality,
                    ownPetId = petByIndex.Id,
                    ownPetQuality = petByIndex.quality,
                    isWear = true,
                    num = 1
                };
                this.wearIds.Add(s2);
                num4 = petByIndex.equipIds.Length;
                for (num5 = 0; num5 < num4; num5++)
                {
                    // Only the first matching equipment slot is replaced, so a pet wearing two
                    // copies of the same Id has one of them upgraded.
                    if (petByIndex.equipIds[num5] == compoundIds[0].Id)
                    {
                        petByIndex.equipIds[num5] = list[0].queenid;
                        // The new item is selected only when its list is the visible tab. synthId
                        // is consumed by UpdateEquipList at the end of this method.
                        if (this.tabType == EquipTypeE.WEAR)
                        {
                            this.synthId = list[0].queenid;
                        }
                        break;
                    }
                }
                this.wearIds.Sort(new Comparison<PetMgr.PetEquipS>(PetMgr.ComparePetEquipFunc));
            }
            else
            {
                PetMgr.PetEquipS equip = new PetMgr.PetEquipS {
                    Id = dataById.id,
                    bigType = dataById.bigtype,
                    quality = dataById.petquality,
                    ownPetId = 0,
                    ownPetQuality = 0,
                    isWear = false,
                    num = 1
                };
                this.AddEquipToEquipBagList(equip);
                if (this.tabType == EquipTypeE.BAG)
                {
                    this.synthId = equip.Id;
                }
                this.bagEquipList.Sort(new Comparison<PetMgr.PetEquipS>(PetMgr.ComparePetEquipFunc));
                this.bagEquipList.Reverse();
            }
            // Every slot feeds one copy into each round, so all slot counts are decremented
            // together.
            for (num4 = 0; num4 < PetEquipSynthesise.Instance.petSynthItems.Length; num4++)
            {
                PetMgr.PetEquipS equip2 = this.compoundIds[num4];
                equip2.num--;
                this.compoundIds[num4] = equip2;
            }
            // Slot 0's count stands for all slots when deciding whether another round is possible.
            if (this.compoundIds[0].num == 0)
            {
                this.compoundIds.Clear();
                PetEquipSynthesise.Instance.SetPick(false);
                PetEquipSynthesise.Instance.CostCoinlabel = "0";
            }
            else if (this.synthesizeInOneKey)
            {
                // Sending the next request from inside the response chains one-key synthesis round
                // by round. The chain stops when the counts reach zero or when SynthesizeEquip
                // refuses for lack of coin or slots.
                this.SynthesizeEquip();
            }
            this.RefreshResList();
            this.UpdateEquipList();
        }

        /// <summary>
        /// Writes the current coin and blue diamond totals into the window's labels. Start calls it
        /// once after the lists are built, and ResourceSynchronize handles later changes.
        /// </summary>
        private void UpdateUseInfo()
        {
            PetEquipSynthesise.Instance.Coinlabel = CommonTools.NumberFormat(App.game.localUserData.Coin);
            PetEquipSynthesise.Instance.Diamondlabel = App.game.localUserData.Diaminds_Blue.ToString();
        }

        /// <summary>
        /// Adds addPower to the pet's combat value and, when the change is non-zero, shows the
        /// power tip with the old and new totals. If the tip frame is not open, it is registered
        /// and shown first so the tip has a frame to draw into. For example, combat 1200 with
        /// addPower 150 shows 1200 changing to 1350.
        /// </summary>
        public void UpdatePower(int petId, int addPower)
        {
            PetMgr.PetInfo pet = PetMgr.Instance.GetPetById(petId);
            int oldBattlePower = pet.combat;
            pet.combat += addPower;
            if (addPower != 0)
            {
                if(FightTipFrame.Instance == null)
                {
                    FightTipFrame.Register(false);
                    App.game.guiMgr.ShowFrame("FightTip", false);
                    FightTipFrame.Instance.ShowTip(oldBattlePower, pet.combat);
                    FightTipFrame.Instance.SetHead(2);
                }
                else
                {
                    FightTipFrame.Instance.ShowTip(oldBattlePower, pet.combat);
                    FightTipFrame.Instance.SetHead(2);
                }
                
            }
        }

        /// <summary>
        /// Checks the slots before sending a synthesis request. All slots must be filled, and the
        /// coin held must cover the recipe's compoundmoney for slot 0's Id. No coin is deducted
        /// here.
        /// </summary>
        private void SynthesizeEquip()
        {
            // This compares the number of filled keys, not copies, so four filled slots out of
            // five fail even if one slot holds num 3.
            if (compoundIds.Count < PetEquipSynthesise.Instance.petSynthItems.Length)
            {
                string text = App.game.multiLangMgr.GetText("hint_no_enough_res_compound", null);
                ObtainTipsFrame.AddStringTip(text);
                return;
            }
            string[] keys = new string[]
			{
				"frontid"
			};
            string[] array = new string[]
			{
				"=="
			};
            string[] array2 = new string[1];
            string[] array3 = array2;
            int num = 0;
            PetMgr.PetEquipS petEquipS = this.compoundIds[0];
            array3[num] = petEquipS.Id.ToString();
            List<s_pet_compound_info.s_pet_compound_info_data> dataByQuery = s_pet_compound_info.GetDataByQuery(keys, array, array2);
            // Coins equal to the cost are enough; only a cost above the coin total is refused.
            if (dataByQuery[0].compoundmoney > App.game.localUserData.Coin)
            {
                string text2 = App.game.multiLangMgr.GetText("hint_noenough_money", null);
                ObtainTipsFrame.AddStringTip(text2);
            }
            else
            {
                MsgPet.SendSynthetizeEquip();
            }
        }

        /// <summary>
        /// Single synthesis: clears one-key mode so ResponseSynth stops after one round.
        /// </summary>
        private void PetEquipSynthesise_synth(string msg)
        {
            this.synthesizeInOneKey = false;
            this.SynthesizeEquip();
        }

        /// <summary>
        /// One-key synthesis: sets the flag before sending, so ResponseSynth repeats while the
        /// slots still hold copies.
        /// </summary>
        private void PetEquipSynthesise_OneSynth(string msg)
        {
            this.synthesizeInOneKey = true;
            this.SynthesizeEquip();
        }

        /// <summary>
        /// Closes the window and then removes the frame registration.
        /// </summary>
        public void PetEquipSynthesise_Close()
        {
            App.game.guiMgr.CloseFrame("PetEquipSynthesise");
            UnRegister();
        }

        /// <summary>
        /// Auto-fills the slots from bag equipment. With empty slots, it looks for a run of
        /// consecutive bagEquipList entries that share bigType and quality, whose copies add up to
        /// the slot count and whose first entry has a recipe. It then moves copies one by one from
        /// that run into free slots. With some slots already filled, it uses the type and quality
        /// of slot 0's recipe and fills the remaining slots from matching bag entries. A tip is
        /// shown when nothing could be placed and slots are still short.
        /// </summary>
        private void PetEquipSynthesise_Pick(string msg)
        {
            int bigType = 0;
            int quality = 0;
            selIndex = -1;
            int length = PetEquipSynthesise.Instance.petSynthItems.Length;
            bool picked = false;
            if(compoundIds.Count == 0)
            {
                int num2 = 0;
                int idx = 0;
                bool found = false;
                if (bagEquipList.Count != 0)
                {
                    bigType = bagEquipList[0].bigType;
                    quality = bagEquipList[0].quality;
                }
                PetMgr.PetEquipS equip;

                for (int i = 0; i < bagEquipList.Count; i++)
                {
                    equip = bagEquipList[i];
                    // A change of bigType or quality starts a new run at i, restarting the count
                    // with that entry's copies; otherwise the entry's copies add to the current
                    // run. With five slots, entries of 2 and 3 copies of the same type and quality
                    // reach 5 at the second entry, and filling starts at the first.
                    if (bigType != equip.bigType || quality != equip.quality)
                    {
                        idx = i;
                        bigType = equip.bigType;
                        quality = equip.quality;
                        num2 = bagEquipList[i].num;
                    }
                    else
                    {
                        num2 += equip.num;
                    }
                    // Only the run's first entry is checked for a recipe, since that entry lands
                    // in slot 0 and decides the recipe.
                    if (num2 >= length && s_pet_compound_info.GetDataByQuery(new string[] { "frontid" }, new string[] { "==" }, new string[] { bagEquipList[idx].Id.ToString() }).Count > 0)
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    for (int i = idx; i < bagEquipList.Count; i++)
                    {
                        // j never advances, because the decrement and increment below cancel and
                        // the header has no step. The loop therefore runs while the entry still
                        // has copies, taking one per pass, or until the slots are full.
                        for (int j = 0; j < bagEquipList[i].num;)
                        {
                            equip.Id = bagEquipList[i].Id;
                            equip.bigType = bagEquipList[i].bigType;
                            equip.quality = bagEquipList[i].quality;
                            equip.ownPetId = bagEquipList[i].ownPetId;
                            equip.ownPetQuality = bagEquipList[i].ownPetQuality;
                            equip.isWear = false;
                            equip.num = 1;
                            // Each copy goes into the lowest free slot index.
                            for (int num4 = 0; num4 < length; num4++)
                            {
                                if (!compoundIds.ContainsKey(num4))
                                {
                                    compoundIds.Add(num4, equip);
                                    break;
                                }
                            }
                            PetMgr.PetEquipS petEquipsItemSetNum = bagEquipList[i];
                            petEquipsItemSetNum.num--;
                            bagEquipList[i] = petEquipsItemSetNum;

                            j--;
                            picked = true;
                            if (compoundIds.Count == length)
                            {
                                break;
                            }
                            j++;
                        }
                        // A spent entry is removed and i stepped back, so the next entry, now at
                        // the same index, is not skipped.
                        if (bagEquipList[i].num == 0)
                        {
                            bagEquipList.RemoveAt(i);
                            i--;
                        }
                        if (compoundIds.Count == length)
                        {
                            break;
                        }
                    }

                    // Slot 0 now holds the run's first item, so its recipe gives the cost shown.
                    string[] keys = new string[] { "frontid" };
                    string[] oper = new string[] { "==" };
                    string[] value = new string[1];
                    value[0] = compoundIds[0].Id.ToString();
                    List<s_pet_compound_info.s_pet_compound_info_data> list = s_pet_compound_info.GetDataByQuery(keys, oper, value);
                    int num = list[0].compoundmoney;
                    PetEquipSynthesise.Instance.CostCoinlabel = num.ToString();
                }
            }
            else if (compoundIds.Count < PetEquipSynthesise.Instance.petSynthItems.Length)
            {
                string[] keys = new string[] { "frontid" };
                string[] oper = new string[] { "==" };
                string[] value = new string[1];
                value[0] = compoundIds[0].Id.ToString();
                List<s_pet_compound_info.s_pet_compound_info_data> list = s_pet_compound_info.GetDataByQuery(keys, oper, value);
                // Type and quality come from the recipe row, not from the item in slot 0.
                bigType = list[0].type;
                quality = list[0].quality;
                for (int i = 0; i < bagEquipList.Count; i++)
                {
                    if (bigType == bagEquipList[i].bigType)
                    {
                        if (quality == bagEquipList[i].quality)
                        {
                            for (int j = 0; j < bagEquipList[i].num;)
                            {
                                PetMgr.PetEquipS equip;
                                equip.Id = bagEquipList[i].Id;
                                equip.bigType = bagEquipList[i].bigType;
                                equip.quality = bagEquipList[i].quality;
                                equip.ownPetId = bagEquipList[i].ownPetId;
                                equip.ownPetQuality = bagEquipList[i].ownPetQuality;
                                equip.isWear = false;
                                equip.num = 1;
                                for (int num4 = 0; num4 < PetEquipSynthesise.Instance.petSynthItems.Length; num4++)
                                {
                                    if (!this.compoundIds.ContainsKey(num4))
                                    {
                                        this.compoundIds.Add(num4, equip);
                                        break;
                                    }
                                }
                                PetMgr.PetEquipS petEquipsItemSetNum = (this.bagEquipList[i]);
                                petEquipsItemSetNum.num--;
                                (this.bagEquipList[i]) = petEquipsItemSetNum;

                                j--;
                                picked = true;
                                if (this.compoundIds.Count == PetEquipSynthesise.Instance.petSynthItems.Length)
                                {
                                    break;
                                }
                                j++;
                            }
                            if (bagEquipList[i].num == 0)
                            {
                                bagEquipList.RemoveAt(i);
                                i--;
                            }
                            if (compoundIds.Count == PetEquipSynthesise.Instance.petSynthItems.Length)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            // Sorting and reversing keeps bagEquipList in the same order InitStart leaves it, now
            // that copies were removed.
            bagEquipList.Sort(new Comparison<PetMgr.PetEquipS>(PetMgr.ComparePetEquipFunc));
            bagEquipList.Reverse();
            this.RefreshResList();
            this.UpdateEquipList();
            // Filling any slot counts as success; the tip only appears when nothing moved.
            if (!picked && compoundIds.Count < length)
            {
                string text = App.game.multiLangMgr.GetText("hint_no_suit_equip", null);
                ObtainTipsFrame.AddStringTip(text);
                return;
            }
        }

        /// <summary>
        /// Returns every slot's contents to the lists and empties the slots. A worn item goes back
        /// to wearIds as one entry. Bag items are added back once per copy held in the slot, so a
        /// dispersed slot of num 2 restores two copies. The selection, cost label and pick state
        /// are reset afterwards.
        /// </summary>
        private void PetEquipSynthesise_PickOff(string msg)
        {
            // Loops over totalResCount slot indices rather than the view's slot array, and blanks
            // each slot's count label whether or not the slot was filled.
            for (int i = 0; i < totalResCount; ++i)
            {
                if (compoundIds.ContainsKey(i))
                {
                    PetMgr.PetEquipS PetEquips;
                    PetEquips.Id = this.compoundIds[i].Id;
                    PetEquips.bigType = this.compoundIds[i].bigType;
                    PetEquips.quality = this.compoundIds[i].quality;
                    PetEquips.ownPetId = this.compoundIds[i].ownPetId;
                    PetEquips.ownPetQuality = this.compoundIds[i].ownPetQuality;
                    PetEquips.isWear = this.compoundIds[i].isWear;
                    PetEquips.num = 1;
                    if (PetEquips.isWear)
                    {
                        this.wearIds.Add(PetEquips);
                    }
                    else
                    {
                        for (int j = 0; j < this.compoundIds[i].num; j++)
                        {
                            this.AddEquipToEquipBagList(PetEquips);
                        }
                    }
                }
                PetEquipSynthesise.Instance.petSynthItems[i].lblNum.text = string.Empty;
            }

            compoundIds.Clear();
            selIndex = -1;

            wearIds.Sort(new Comparison<PetMgr.PetEquipS>(PetMgr.ComparePetEquipFunc));
            bagEquipList.Sort(new Comparison<PetMgr.PetEquipS>(PetMgr.ComparePetEquipFunc));
            bagEquipList.Reverse();

            RefreshResList();
            UpdateEquipList();

            PetEquipSynthesise.Instance.SetPick(false);
            PetEquipSynthesise.Instance.CostCoinlabel = "0";
        }

        /// <summary>
        /// Returns one slot, whose index arrives as the message text. For slot 0, or any slot
        /// holding more than one copy, the whole set is returned instead. Slot 0 decides the recipe
        /// for the rest, and multi-copy slots were filled together by a one-key dispersal.
        /// </summary>
        private void PetEquipSynthesise_OnePickOff(string msg)
        {
            // int.Parse throws on text that is not a number.
            int idx = int.Parse(msg);
            if (!this.compoundIds.ContainsKey(idx))
            {
                return;
            }
            if (this.compoundIds[idx].num > 1 || idx == 0)
            {
                this.PetEquipSynthesise_PickOff(null);
                return;
            }
            PetMgr.PetEquipS PetEquips;
            PetEquips.Id = this.compoundIds[idx].Id;
            PetEquips.bigType = this.compoundIds[idx].bigType;
            PetEquips.quality = this.compoundIds[idx].quality;
            PetEquips.ownPetId = this.compoundIds[idx].ownPetId;
            PetEquips.ownPetQuality = this.compoundIds[idx].ownPetQuality;
            PetEquips.isWear = this.compoundIds[idx].isWear;
            PetEquips.num = 1;
            if (PetEquips.isWear)
            {
                this.wearIds.Add(PetEquips);
            }
            else
            {
                this.AddEquipToEquipBagList(PetEquips);
            }
            this.compoundIds.Remove(idx);
            this.selIndex = -1;
            this.wearIds.Sort(new Comparison<PetMgr.PetEquipS>(PetMgr.ComparePetEquipFunc));
            this.bagEquipList.Sort(new Comparison<PetMgr.PetEquipS>(PetMgr.ComparePetEquipFunc));
            this.bagEquipList.Reverse();
            this.RefreshResList();
            this.UpdateEquipList();
            if (idx == 0)
            {
                PetEquipSynthesise.Instance.SetPick(false);
                PetEquipSynthesise.Instance.CostCoinlabel = "0";
            }
        }

        /// <summary>
        /// Places the clicked list item, whose index arrives as the message text, into the slots.
        /// Without an item in slot 0, the clicked item must have a recipe, and slot entries not
        /// matching its bigType and quality go back to their lists. A worn item then goes into slot
        /// 0, and a bag item goes into the first free slot when slot 0 is set. A bag item clicked
        /// with all slots empty is spread across every slot by DisperseSynthesizableEquipsInBag.
        /// The cost label is refreshed from slot 0's recipe.
        /// </summary>
        private void PetEquipSynthesise_ClickSythItem(string msg)
        {
            int idx = int.Parse(msg);
            // Full means five keys in compoundIds; that count is fixed here rather than read from
            // the view.
            if (compoundIds.Count == 5)
            {
                string text = App.game.multiLangMgr.GetText("hint_PetEquipSynthesise_pick_full_res", null);
                ObtainTipsFrame.AddStringTip(text);
                return;
            }
            PetMgr.PetEquipS equip=new PetMgr.PetEquipS();
            if (!compoundIds.ContainsKey(0))
            {
                // idx indexes whichever list the current tab shows, so the same index means
                // different items on the two tabs.
                int type = (tabType == EquipTypeE.WEAR) ? wearIds[idx].bigType : bagEquipList[idx].bigType;
                int tabType2 = (tabType == EquipTypeE.WEAR) ? wearIds[idx].quality : bagEquipList[idx].quality;
                int Id = (tabType == EquipTypeE.WEAR) ? wearIds[idx].Id : bagEquipList[idx].Id;

                List<s_pet_compound_info.s_pet_compound_info_data> list = s_pet_compound_info.GetDataByQuery(new string[]
				{
					"frontid"
				}, new string[]
				{
					"=="
				}, new string[]
				{
					Id.ToString()
				});
                // No recipe with this item as frontid means the item cannot be upgraded further.
                if (list.Count == 0)
                {
                    string text2 = App.game.multiLangMgr.GetText("hint_pet_equip_quality_hightest", null);
                    ObtainTipsFrame.AddStringTip(text2);
                    return;
                }
                // Keys to drop are collected in arr first, because removing from compoundIds while
                // enumerating its Keys would throw. arr has room for slot indices 0 to 4.
                int[] arr = new int[5];
                foreach (int key in compoundIds.Keys)
                {
                    equip.Id = this.compoundIds[key].Id;
                    equip.bigType = this.compoundIds[key].bigType;
                    equip.quality = this.compoundIds[key].quality;
                    // Only entries that differ from the clicked item in bigType or quality go
                    // back; matching ones stay in their slots.
                    if (type != equip.bigType || tabType2 != this.compoundIds[key].quality)
                    {
                        equip.ownPetId = this.compoundIds[key].ownPetId;
                        equip.ownPetQuality = this.compoundIds[key].ownPetQuality;
                        equip.isWear = this.compoundIds[key].isWear;
                        equip.num = 1;
                        if (equip.isWear)
                        {
                            this.wearIds.Add(equip);
                        }
                        else
                        {
                            this.AddEquipToEquipBagList(equip);
                        }
                        arr[key] = 1;
                    }
                }
                for (int i = 0; i < arr.Length; i++)
                {
                    if (arr[i] != 0)
                    {
                        this.compoundIds.Remove(i);
                    }
                }
            }
            // A worn item can only start a set in slot 0, so a worn item is refused while slot 0
            // is taken.
            if (tabType == EquipTypeE.WEAR)
            {
                if (!this.compoundIds.ContainsKey(0))
                {
                    equip.Id = this.wearIds[idx].Id;
                    equip.bigType = this.wearIds[idx].bigType;
                    equip.quality = this.wearIds[idx].quality;
                    equip.ownPetId = this.wearIds[idx].ownPetId;
                    equip.ownPetQuality = this.wearIds[idx].ownPetQuality;
                    equip.isWear = true;
                    equip.num = 1;
                    this.compoundIds.Add(0, equip);
                    List<s_pet_compound_info.s_pet_compound_info_data> list2 = s_pet_compound_info.GetDataByQuery(new string[]
					{
						"frontid"
					}, new string[]
					{
						"=="
					}, new string[]
					{
						equip.Id.ToString()
					});
                    PetEquipSynthesise.Instance.CostCoinlabel = list2[0].compoundmoney.ToString();
                    // The worn item leaves wearIds while it sits in a slot and comes back through
                    // the pick-off handlers.
                    this.wearIds.RemoveAt(idx);
                }
                else
                {
                    string text3 = App.game.multiLangMgr.GetText("hint_PetEquipSynthesise_need_undress", null);
                    ObtainTipsFrame.AddStringTip(text3);
                    return;
                }
            }
            else if (this.compoundIds.ContainsKey(0))
            {
                PetMgr.PetEquipS equipBag = new PetMgr.PetEquipS();
                equipBag.Id = bagEquipList[idx].Id;
                equipBag.bigType = bagEquipList[idx].bigType;
                equipBag.quality = bagEquipList[idx].quality;
                equipBag.ownPetId = bagEquipList[idx].ownPetId;
                equipBag.ownPetQuality = bagEquipList[idx].ownPetQuality;
                equipBag.isWear = false;
                equipBag.num = 1;
                for (int j = 0; j < 5; j++)
                {
                    if (!this.compoundIds.ContainsKey(j))
                    {
                        this.compoundIds.Add(j, equipBag);
                        if (j == 0)
                        {
                            List<s_pet_compound_info.s_pet_compound_info_data> list3 = s_pet_compound_info.GetDataByQuery(new string[]
                            {
                                "frontid"
                            }, new string[]
                            {
                                "=="
                            }, new string[]
                            {
                                equipBag.Id.ToString()
                            });
                            PetEquipSynthesise.Instance.CostCoinlabel = list3[0].compoundmoney.ToString();
                        }
                        break;
                    }
                }

                // One copy leaves the grouped entry, and an entry reaching zero is removed so no
                // zero-count rows are listed.
                PetMgr.PetEquipS petEquipsItemSetNum2 = (this.bagEquipList[idx]);
                petEquipsItemSetNum2.num--;
                (this.bagEquipList[idx]) = petEquipsItemSetNum2;
                if (this.bagEquipList[idx].num == 0)
                {
                    this.bagEquipList.RemoveAt(idx);
                }
            }
            else if (this.compoundIds.Count == 0)
            {
                DisperseSynthesizableEquipsInBag(bagEquipList[idx]);
            }
            this.selIndex = -1;
            this.wearIds.Sort(new Comparison<PetMgr.PetEquipS>(PetMgr.ComparePetEquipFunc));
            this.bagEquipList.Sort(new Comparison<PetMgr.PetEquipS>(PetMgr.ComparePetEquipFunc));
            this.bagEquipList.Reverse();
            this.RefreshResList();
            this.UpdateEquipList();
            // The cost label follows slot 0's recipe after whichever branch above ran.
            List<s_pet_compound_info.s_pet_compound_info_data> list4 = s_pet_compound_info.GetDataByQuery(new string[]
			{
				"frontid"
			}, new string[]
			{
				"=="
			}, new string[]
			{
				this.compoundIds[0].Id.ToString()
			});
            PetEquipSynthesise.Instance.CostCoinlabel = list4[0].compoundmoney.ToString();
            PetEquipSynthesise.Instance.SetPick(true);
        }

        /// <summary>
        /// Switching tabs clears the selection and rebuilds the list for worn equipment.
        /// </summary>
        private void PetEquipSynthesise_Wear_Tab(string msg)
        {
            this.selIndex = -1;
            this.tabType = EquipTypeE.WEAR;
            this.UpdateEquipList();
        }

        /// <summary>
        /// Switching tabs clears the selection and rebuilds the list for bag equipment.
        /// </summary>
        private void PetEquipSynthesise_Bag_Tab(string msg)
        {
            this.selIndex = -1;
            this.tabType = EquipTypeE.BAG;
            this.UpdateEquipList();
        }

        /// <summary>
        /// Builds the starting lists. wearIds gets one entry for each non-empty equipment slot of
        /// each pet. bagEquipList is grouped by Id from the per-copy bag list, with each copy
        /// counted once through AddEquipToEquipBagList. Both lists are then sorted, the bag list in
        /// reversed comparer order, and the slots are shown empty with a zero cost.
        /// </summary>
        private void InitStart()
        {
            int petCount = PetMgr.Instance.GetPetCount();
            PetMgr.PetInfo petByIndex = null;
            int count = 0;
            s_item_info.s_item_info_data dataById = null;
            PetMgr.PetEquipS equip;
            for (int i = 0; i < petCount; i++)
            {
                petByIndex = PetMgr.Instance.GetPetByIndex(i);
                count = petByIndex.equipIds.Length;
                for (int j = 0; j < count; j++)
                {
                    // An equipment Id of 0 marks an empty pet equipment slot and is skipped.
                    if (petByIndex.equipIds[j] == 0)
                    {
                        continue;
                    }
                    dataById = s_item_info.GetDataById(petByIndex.equipIds[j]);
                    equip = new PetMgr.PetEquipS
                    {
                        Id = dataById.id,
                        bigType = dataById.bigtype,
                        quality = dataById.petquality,
                        ownPetId = petByIndex.Id,
                        ownPetQuality = petByIndex.quality
                    };
                    this.wearIds.Add(equip);
                }
            }
            this.AddAllEquipFromBag();
            this.originBagCount = this.allBagIds.Count;
            BagInfo item = null;
            for (int i = 0; i < this.originBagCount; i++)
            {
                equip = new PetMgr.PetEquipS
                {
                    Id = this.allBagIds[i].Id,
                    bigType = this.allBagIds[i].bigType,
                    quality = this.allBagIds[i].quality,
                    ownPetId = 0,
                    ownPetQuality = 0
                };
                // num is set to 1, so the first copy of an Id starts its grouped entry at 1 and
                // later copies increment it.
                equip.num = 1;
                AddEquipToEquipBagList(equip);
            }

            wearIds.Sort(new Comparison<PetMgr.PetEquipS>(PetMgr.ComparePetEquipFunc));
            bagEquipList.Sort(new Comparison<PetMgr.PetEquipS>(PetMgr.ComparePetEquipFunc));
            bagEquipList.Reverse();

            PetEquipSynthesise.Instance.SetPick(false);
            PetEquipSynthesise.Instance.CostCoinlabel = "0";
        }


        /// <summary>
        /// Rebuilds the visible list for the current tab from wearIds or bagEquipList, one row per
        /// entry. Each row gets its icon, name, count, owner, clickability and a marker showing
        /// enough copies for a synthesis. When slot 0 is filled, its recipe's type and quality
        /// limit which bag rows stay clickable. A row whose Id equals synthId becomes selIndex, and
        /// synthId is reset at the end.
        /// </summary>
        private void UpdateEquipList()
        {
            int compoundIdsBigtype = 0;
            int compoundIdsQuality = 0;

            List<s_pet_compound_info.s_pet_compound_info_data> equipComposite = null;

            // A type left at zero means no recipe is active, which the row checks further down
            // rely on.
            if (compoundIds.ContainsKey(0))
            {
                string[] keys = new string[] { "frontid" };
                string[] oper = new string[] { "==" };
                string[] value = new string[1];
                value[0] = compoundIds[0].Id.ToString();
                equipComposite = s_pet_compound_info.GetDataByQuery(keys, oper, value);
                compoundIdsBigtype = equipComposite[0].type;
                compoundIdsQuality = equipComposite[0].quality;
            }

            s_item_info.s_item_info_data item = null;
            List<s_pet_evolution_info.s_pet_evolution_info_data> petEvolutions = null;
            PetSynthResItem petEquip = null;
            PetMgr.PetEquipS data;
            bool flag = false;
            if (this.tabType == EquipTypeE.WEAR)
            {
                // Worn rows show no count, and a row's owner name comes from the pet evolution
                // table for the owner's Id and quality.
                PetEquipSynthesise.Instance.petSynthResItemsControl.CreateItems(this.wearIds.Count);
                if (this.wearIds.Count == 0)
                {
                    PetEquipSynthesise.Instance.showLabel.transform.localScale = Vector3.one;
                    PetEquipSynthesise.Instance.showLabel.text = App.game.multiLangMgr.GetText(21000122, null);
                }
                else
                {
                    PetEquipSynthesise.Instance.showLabel.transform.localScale = Vector3.zero;
                }
                for (int i = 0; i < this.wearIds.Count; i++)
                {
                    data = this.wearIds[i];
                    petEquip = PetEquipSynthesise.Instance.petSynthResItemsControl.GetEquipItem(i);
                    item = s_item_info.GetDataById(data.Id);
                    petEquip.SetIcon(item.icon);
                    petEquip.SetIconBg(CommonTools.GetItemQualityBg(item.quality));
                    petEquip.Name = App.game.multiLangMgr.GetText(item.name, null);
                    petEquip.itemNumber.text = string.Empty;
                    if (data.ownPetId != 0)
                    {
                        string[] keys2 = new string[] { "pet_id", "quality" };
                        string[] oper2 = new string[] { "==", "==" };
                        string[] value2 = new string[] { data.ownPetId.ToString(), data.ownPetQuality.ToString() };
                        petEvolutions = s_pet_evolution_info.GetDataByQuery(keys2, oper2, value2);
                        petEquip.SetOwn(true);
                        petEquip.OwnName = App.game.multiLangMgr.GetText(petEvolutions[0].name, null);
                    }
                    else
                    {
                        petEquip.SetOwn(false);
                    }
                    // Worn rows can only be clicked while all slots are empty.
                    if (this.compoundIds.Count > 0)
                    {
                        petEquip.SetCanSynth(false);
                    }
                    else
                    {
                        petEquip.SetCanSynth(true);
                    }
                    // A worn item fills slot 0 itself, so it needs totalResCount - 1 matching bag
                    // copies, for example 4 of 5. The marker is off while a set is active.
                    petEquip.SetHasEnoughSynthRes(compoundIdsBigtype == 0 && HasResInBags(data, totalResCount - 1));
                    if (this.synthId == data.Id)
                    {
                        this.selIndex = i;
                        this.synthId = 0;
                    }
                }
            }
            else
            {
                PetEquipSynthesise.Instance.petSynthResItemsControl.CreateItems(this.bagEquipList.Count);
                if (this.bagEquipList.Count == 0)
                {
                    PetEquipSynthesise.Instance.showLabel.transform.localScale = Vector3.one;
                    PetEquipSynthesise.Instance.showLabel.text = App.game.multiLangMgr.GetText(21000121, null);
                }
                else
                {
                    PetEquipSynthesise.Instance.showLabel.transform.localScale = Vector3.zero;
                }
                for (int i = 0; i < this.bagEquipList.Count; i++)
                {
                    data = this.bagEquipList[i];
                    petEquip = PetEquipSynthesise.Instance.petSynthResItemsControl.GetEquipItem(i);
                    item = s_item_info.GetDataById(data.Id);
                    petEquip.SetIcon(item.icon);
                    petEquip.SetIconBg(CommonTools.GetItemQualityBg(item.quality));
                    petEquip.Name = App.game.multiLangMgr.GetText(item.name, null);
                    // Bag rows show how many copies remain outside the slots.
                    petEquip.itemNumber.text = this.bagEquipList[i].num.ToString();
                    if (data.ownPetId != 0)
                    {
                        string[] keys3 = new string[] { "pet_id", "quality" };
                        string[] oper3 = new string[] { "==", "==" };
                        string[] value3 = new string[] { data.ownPetId.ToString(), data.ownPetQuality.ToString() };
                        petEvolutions = s_pet_evolution_info.GetDataByQuery(keys3, oper3, value3);
                        petEquip.SetOwn(true);
                        petEquip.OwnName = App.game.multiLangMgr.GetText(petEvolutions[0].name, null);
                    }
                    else
                    {
                        petEquip.SetOwn(false);
                    }

                    // A bag item needs the full totalResCount of matching copies and a recipe of
                    // its own to be marked ready.
                    flag = HasResInBags(data, totalResCount);
                    equipComposite = s_pet_compound_info.GetDataByQuery(new string[] { "frontid" },new string[] { "==" } ,new string[] { data.Id.ToString() });
                    if (equipComposite.Count == 0)
                    {
                        flag = false;
                    }

                    // Without an active recipe every bag row is clickable. With one, only rows
                    // matching its type and quality are, and the others also lose the ready
                    // marker.
                    if (compoundIdsBigtype == 0)
                    {
                        petEquip.SetCanSynth(true);
                    }
                    else if (compoundIdsBigtype == data.bigType && compoundIdsQuality == data.quality)
                    {
                        petEquip.SetCanSynth(true);
                    }
                    else
                    {
                        petEquip.SetCanSynth(false);
                        flag = false;
                    }
                    if (this.synthId == data.Id)
                    {
                        this.selIndex = i;
                        this.synthId = 0;
                    }
                    petEquip.SetHasEnoughSynthRes(flag);
                }
            }
            // Clears the visual click highlight after the rebuild.
            PetEquipSynthesise.Instance.petSynthResItemsControl.SetClickEffect(-1);
            this.synthId = 0;
        }

        /// <summary>
        /// Counts bag copies sharing the given item's bigType and quality, across different Ids,
        /// and stops as soon as the count reaches needNum. With needNum 5, entries of 2 and 4
        /// matching copies return true at the second entry, while 2 and 2 return false. Copies
        /// sitting in slots are not counted because they have left bagEquipList.
        /// </summary>
        private bool HasResInBags(PetMgr.PetEquipS petEquips, int needNum)
        {
            int bigType = petEquips.bigType;
            int quality = petEquips.quality;
            int count = this.bagEquipList.Count;
            int num2 = 0;
            for (int i = 0; i < count; i++)
            {
                if (bigType == this.bagEquipList[i].bigType)
                {
                    if (quality == this.bagEquipList[i].quality)
                    {
                        num2 += this.bagEquipList[i].num;
                        if (num2 >= needNum)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Redraws each slot from compoundIds. Filled slots get their icon, quality background and
        /// count; empty ones get no icon, the quality 1 background and no count.
        /// </summary>
        private void RefreshResList()
        {
            s_item_info.s_item_info_data equip=null;
            for (int i = 0, len = PetEquipSynthesise.Instance.petSynthItems.Length; i < len; i++)
            {
                if (compoundIds.ContainsKey(i))
                {
                    equip = s_item_info.GetDataById(compoundIds[i].Id);
                    PetEquipSynthesise.Instance.SetSynthItem(i, equip.icon, CommonTools.GetItemQualityBg(equip.quality));
                    PetMgr.PetEquipS petEquip = compoundIds[i];
                    PetEquipSynthesise.Instance.petSynthItems[i].lblNum.text = petEquip.num.ToString();
                }
                else
                {
                    PetEquipSynthesise.Instance.SetSynthItem(i, string.Empty, CommonTools.GetItemQualityBg(1));
                    PetEquipSynthesise.Instance.petSynthItems[i].lblNum.text = string.Empty;
                }
            }
        }
        /// <summary>
        /// Clears all held lists, unbinds every event and the sync callback that RegisterEvents
        /// added, and resets Instance to null.
        /// </summary>
        public override void UnRegisteEvents()
        {
            wearIds.Clear();
            bagEquipList.Clear();
            compoundIds.Clear();
            allBagIds.Clear();
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("PetEquipSynthesise_synth");
            App.game.guiMgr.UnRegisterEvent("PetEquipSynthesise_Pick");
            App.game.guiMgr.UnRegisterEvent("PetEquipSynthesise_PickOff");
            App.game.guiMgr.UnRegisterEvent("PetEquipSynthesise_ClickSythItem");
            App.game.guiMgr.UnRegisterEvent("PetEquipSynthesise_Wear_Tab");
            App.game.guiMgr.UnRegisterEvent("PetEquipSynthesise_Bag_Tab");
            App.game.guiMgr.UnRegisterEvent("PetEquipSynthesise_OnePickOff");
            App.game.guiMgr.UnRegisterEvent("PetEquipSynthesise_OneSynth");
            App.game.guiMgr.UnRegisterEvent("PetEquipSynthesise_Tips");
            
            App.game.localUserData.UnRegisterSyncLab(new LocalUserData.SyncLab(ResourceSynchronize));
            
        }
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PetEquipSynthesise", false);
        }

        /// <summary>
        /// Builds the lists before updating the currency labels. PetEquipSynthesise.Instance must
        /// already exist, since both steps write to it.
        /// </summary>
        public override void Start()
        {
            base.Start();
            this.InitStart();
            this.UpdateUseInfo();
        }

        public override void Update()
        {
            base.Update();
        }

        /// <summary>
        /// Returns bag entries with the same bigType and quality as the given item but a different
        /// Id, used to top up slots when the item's own stack is too small. The returned entries
        /// are struct copies, so changes to them must be written back to bagEquipList.
        /// </summary>
        private List<PetMgr.PetEquipS> GetSynthesizableEquipsInBag(PetMgr.PetEquipS petEquip)
        {
            return this.bagEquipList.FindAll((PetMgr.PetEquipS item) =>
            {
                if (item.bigType == petEquip.bigType && item.quality == petEquip.quality && item.Id != petEquip.Id)
                {
                    return true;
                }
                return false;
            });
        }

        /// <summary>
        /// Spreads one bag item's stack over all slots. With at least one copy per slot, each slot
        /// gets num equal to the stack divided by the slot count, and the stack keeps the
        /// remainder: 12 copies over 5 slots gives num 2 per slot and leaves 2 in the bag. With
        /// fewer copies than slots, each copy fills one slot and the entry is removed. The
        /// remaining slots then take single copies from other items with the same type and quality.
        /// </summary>
        private void DisperseSynthesizableEquipsInBag(PetMgr.PetEquipS petEquip)
        {
            // The stack is found again by Id, so the passed value's own num is not used.
            int index = this.bagEquipList.FindIndex((PetMgr.PetEquipS item) =>
            {
                if (item.Id == petEquip.Id)
                {
                    return true;
                }
                return false;
            });
            int onekeynum = this.bagEquipList[index].num / PetEquipSynthesise.Instance.petSynthItems.Length;
            int num2 = this.bagEquipList[index].num % PetEquipSynthesise.Instance.petSynthItems.Length;
            if (onekeynum > 0)
            {
                for (int i = 0; i < PetEquipSynthesise.Instance.petSynthItems.Length; i++)
                {
                    PetMgr.PetEquipS item = new PetMgr.PetEquipS();
                    item.bigType = petEquip.bigType;
                    item.quality = petEquip.quality;
                    item.Id = petEquip.Id;
                    item.isWear = petEquip.isWear;
                    item.ownPetId = petEquip.ownPetId;
                    item.ownPetQuality = petEquip.ownPetQuality;
                    item.num = onekeynum;
                    this.compoundIds.Add(i, item);
                }
                PetMgr.PetEquipS petEquipsItemSetNum = (this.bagEquipList[index]);
                petEquipsItemSetNum.num -= onekeynum * PetEquipSynthesise.Instance.petSynthItems.Length;
                (this.bagEquipList[index]) = petEquipsItemSetNum;
                if (this.bagEquipList[index].num == 0)
                {
                    this.bagEquipList.RemoveAt(index);
                }
            }
            else
            {
                for (int i = 0; i < num2; i++)
                {
                    PetMgr.PetEquipS item = new PetMgr.PetEquipS();
                    item.bigType = petEquip.bigType;
                    item.quality = petEquip.quality;
                    item.Id = petEquip.Id;
                    item.isWear = petEquip.isWear;
                    item.ownPetId = petEquip.ownPetId;
                    item.ownPetQuality = petEquip.ownPetQuality;
                    item.num = 1;
                    this.compoundIds.Add(i, item);
                }
                this.bagEquipList.RemoveAt(index);
                // Matching items are taken from the front of the list until one is used up, then
                // the next one.
                List<PetMgr.PetEquipS> tempUseList = this.GetSynthesizableEquipsInBag(petEquip);
                for (int i = num2; i < PetEquipSynthesise.Instance.petSynthItems.Length; i++)
                {
                    if (tempUseList.Count == 0)
                    {
                        break;
                    }
                    PetMgr.PetEquipS temp = tempUseList[0];
                    PetMgr.PetEquipS item = new PetMgr.PetEquipS();
                    item.bigType = temp.bigType;
                    // Quality is taken from petEquip, which equals temp's quality because of the
                    // filter in GetSynthesizableEquipsInBag.
                    item.quality = petEquip.quality;
                    item.Id = temp.Id;
                    item.isWear = temp.isWear;
                    item.ownPetId = temp.ownPetId;
                    item.ownPetQuality = temp.ownPetQuality;
                    item.num = 1;
                    this.compoundIds.Add(i, item);

                    // temp is a struct copy, so the reduced count is written into tempUseList and,
                    // through SetBagEquip, into bagEquipList.
                    temp.num--;
                    tempUseList[0] = temp;
                    SetBagEquip(temp);
                    // An emptied item leaves both lists so it is not picked again.
                    if (temp.num == 0)
                    {
                        RemoveBagEquip(temp);
                        tempUseList.Remove(temp);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the bagEquipList entry with the same Id by the given value, writing back a
        /// changed copy.
        /// </summary>
        private void SetBagEquip(PetMgr.PetEquipS petEquip)
        {
            int index = this.bagEquipList.FindIndex((PetMgr.PetEquipS item) =>
            {
                if (item.Id == petEquip.Id)
                {
                    return true;
                }
                return false;
            });
            this.bagEquipList[index] = petEquip;
        }

        /// <summary>
        /// Removes the bagEquipList entry with the same Id as the given value.
        /// </summary>
        private void RemoveBagEquip(PetMgr.PetEquipS petEquip)
        {
            int index = this.bagEquipList.FindIndex((PetMgr.PetEquipS item) =>
            {
                if (item.Id == petEquip.Id)
                {
                    return true;
                }
                return false;
            });
            this.bagEquipList.RemoveAt(index);
        }
        private void PetEquipSynthesise_Tips(string msg)
        {
            ShowTips(msg);
        }

        /// <summary>
        /// Shows a fixed help text in a common dialog; the tag argument does not change the
        /// message.
        /// </summary>
        private void ShowTips(string tag)
        {
            CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(21000310, null), string.Empty, null, false);
            return;
        }

        /// <summary>
        /// Tab selector for the visible list: worn equipment or bag equipment.
        /// </summary>
        public enum EquipTypeE
        {
            WEAR = 1,
            BAG
        }
    }
}
