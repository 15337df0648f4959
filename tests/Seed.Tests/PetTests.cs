using Xunit;

namespace Seed.Tests
{
    public class PetTests : IClassFixture<City>
    {
        static void OpenPets()
        {
            Play.Do("click MainCityFunc_Pet");
            Assert.True(Play.RunUntil(() => Play.Shown("Pet") && PetMgr.Instance.GetPetCount() == 2));
        }

        // Back from the evolution view, then out of the pet screens.
        static void ClosePets()
        {
            Play.Do("click WinTap_Close");
            Play.Do("click WinTap_Close");
            Assert.True(Play.RunUntil(() => !Play.Shown("Pet")));
        }

        // The row of the pet in the list as shown (fighting pets come first).
        static string Row(int petId)
        {
            return "petItem(Clone)" + PetMgr.Instance.GetPetIndexByPetId(petId);
        }

        // The bag's button of the item in the tab shown.
        static string BagItem(int itemId)
        {
            int i = 0;
            while (ModulBagMgr.Instance.GetCurBagItemByIndex(i).itemId != itemId)
                i++;
            return "item_" + i;
        }

        // From the city's pet button: the fox and the wolf are listed; the fox goes to fight, the wolf at the last level
        // of its quality evolves into the dire wolf (the success screen shows its skill's next level), and a promotion
        // takes two of the three pet stones for its first rank. Its spirit is activated and recovered; recovered again, it
        // is refused.
        [Fact]
        public void TwoPetsFightEvolveAndPromote()
        {
            OpenPets();
            string shown = Play.Do("show Pet");
            Assert.Contains("petName: Wolf", shown);
            Assert.Contains("petName: Fox", shown);

            Play.Do("click " + Row(1) + "/RestTran");
            Assert.True(Play.RunUntil(() => PetMgr.Instance.GetPetById(1).fight == 1));

            Play.Do("click " + Row(2));
            Play.Do("click Pet_Evolution");
            Assert.Contains("NextName: Dire wolf", Play.Do("show Pet"));
            Play.Do("click Pet_EvolutionSure");
            Assert.True(Play.RunUntil(() => PetMgr.Instance.GetPetById(2).quality == 2));
            Assert.Contains("nextLvLab: 2", Play.Do("show PetEvolutionSuccess"));
            Play.Do("click PetEvolutionSuccess_Close");
            Assert.Contains("petName: Dire wolf", Play.Do("show Pet"));

            Play.Do("click Pet_Promote");
            Assert.Contains("CostNumLab: 3/2", Play.Do("show PetPromote"));
            Play.Do("click PetPromote_Promote");
            Assert.True(Play.RunUntil(() => BagMgr.Instance.GetItemNumById(16031) == 1 && !Play.Shown("PetPromote")));
            Assert.Contains("petInfo/ranklabel: 1", Play.Do("show Pet"));

            Play.Do("click Pet_ActiveSpirit");
            Assert.True(Play.RunUntil(() => PetMgr.Instance.GetPetById(2).spirit == 1));
            Play.Do("click Pet_RecoverySpirit");
            Assert.True(Play.RunUntil(() => PetMgr.Instance.GetPetById(2).spirit == 0));
            Play.Do("click Pet_RecoverySpirit");
            Assert.True(Play.RunUntil(() => Play.Do("show ObtainTips").Contains("The pet has no spirit to recover")));
            ClosePets();
        }

        // What the pet screens refuse: the fox evolving below its last level (the server's refusal and its text), a
        // promotion without enough pet stones (the screen's own tip).
        [Fact]
        public void AnEarlyEvolutionAndTooFewStonesAreRefused()
        {
            OpenPets();
            Play.Do("click " + Row(1));
            Play.Do("click Pet_Evolution");
            Assert.Equal("clicked Pet_EvolutionSure", Play.Do("click Pet_EvolutionSure"));
            Assert.True(Play.RunUntil(() => Play.Shown("ObtainTips")));
            Assert.Contains("The pet must reach its last level first", Play.Do("show ObtainTips"));
            Assert.Equal(1, PetMgr.Instance.GetPetById(1).quality);

            string tips = string.Empty;
            for (int i = 0; i < 2 && !tips.Contains("Not enough pet stones"); i++)
            {
                Play.Do("click Pet_Promote");
                Play.Do("click PetPromote_Promote");
                Play.RunUntil(() => Play.Shown("ObtainTips"));
                tips = Play.Do("show ObtainTips");
            }
            Assert.Contains("Not enough pet stones", tips);
            Play.Do("click PetPromote_Close");
            ClosePets();
        }

        // A collar from the bag's collar box is worn from the bag in place of the fox's leather collar (back in the
        // bag); the equipment screen's pet tab shows it and strengthens it to level 1, the fox's slot takes it off, and
        // the pet tab then has a row fewer.
        [Fact]
        public void ACollarIsWornStrengthenedAndTakenOff()
        {
            Play.Do("click MainCityFunc_Bag");
            Assert.True(Play.RunUntil(() => Play.Shown("Bag") && ModulBagMgr.Instance.GetAllBagItemsCount() > 0));
            Play.Do("click Tap3");
            Play.Do("click " + BagItem(16063));
            Play.Do("click Bag_Sell");
            Assert.True(Play.RunUntil(() => BagMgr.Instance.GetItemNumById(16061) == 6));
            Play.Do("click Tap2");
            Play.Do("click " + BagItem(16061));
            Play.Do("click Bag_Compose");
            Assert.True(Play.RunUntil(() => BagMgr.Instance.GetItemNumById(4111001) == 1 && BagMgr.Instance.GetItemNumById(16061) == 5));
            Play.Do("click Bag_Close");
            Play.Do("click MainCityFunc_Equipment");
            Assert.True(Play.RunUntil(() => Play.Shown("Equipment")));
            Play.Do("click Equip_PetTab");
            Play.Do("click equipItems/copyItem(Clone)#2");
            Assert.Contains("NameLab: Pet collar\nRankLab: 0\nStrengthLevelLab: 0", Play.Do("show strength"));
            Assert.Contains("props/prop0: 6\n", Play.Do("show strength"));
            Play.Do("click Equipment_Strength");
            Assert.True(Play.RunUntil(() => Equipment.Instance.strength.StrengthLevelLab.text == "1"));
            Play.Do("click Equipment_Back");
            OpenPets();
            Play.Do("click " + Row(1));
            Assert.Equal("collar_1", Pet.Instance.petInfo.petEquips[0].Icon.TextureName);
            Play.Do("click equip0");
            Assert.True(Play.RunUntil(() => BagMgr.Instance.GetItemNumById(16061) == 6 && Pet.Instance.petInfo.petEquips[0].Icon.TextureName == string.Empty));
            ClosePets();
            Play.Do("click MainCityFunc_Equipment");
            Assert.True(Play.RunUntil(() => Play.Shown("Equipment")));
            Play.Do("click Equip_PetTab");
            Assert.Equal("no object equipItems/copyItem(Clone)#6", Play.Do("click equipItems/copyItem(Clone)#6"));
            Play.Do("click Equipment_Back");
        }
    }

    // Levelling and degrading, on a role of their own (a degrade takes a pet back to level 0).
    public class PetLevelTests : IClassFixture<City>
    {
        // The pet's row in a list shown by the player: the n-th (from 1) clone whose name label reads name.
        static string Nth(string shown, string label, string name)
        {
            string[] names = System.Array.FindAll(shown.Split('\n'), l => l.Contains(label));
            return "#" + (System.Array.FindIndex(names, l => l.EndsWith(": " + name)) + 1);
        }

        static void OpenPets()
        {
            Play.Do("click MainCityFunc_Pet");
            Assert.True(Play.RunUntil(() => Play.Shown("Pet") && PetMgr.Instance.GetPetCount() == 2));
        }

        static void ClosePets()
        {
            Play.Do("click WinTap_Close");
            Play.Do("click WinTap_Close");
            Assert.True(Play.RunUntil(() => !Play.Shown("WinTap")));
        }

        // The fox's culture view lists the souls of the pets owned (three fox souls, a wolf soul) as cards; one
        // card's exp takes it to level 2. The degrade screen then takes it back to level 0 and returns half the coin
        // its exp is worth.
        [Fact]
        public void TheFoxLevelsOnFromASoulAndDegradesForCoin()
        {
            OpenPets();
            Play.Do("click petItem(Clone)" + PetMgr.Instance.GetPetIndexByPetId(1));
            Play.Do("click Pet_Culture");
            Assert.Equal(4, Pet.Instance.petCultureControl.cards.Count);
            Play.Do("click 10000");
            Assert.Contains("cardCount: x1", Play.Do("show petCultureControl"));
            Play.Do("click Pet_CultureSure");
            Assert.True(Play.RunUntil(() => PetMgr.Instance.GetPetById(1).level == 2));
            Assert.Contains("rank: 2", Play.Do("show petItem(Clone)" + PetMgr.Instance.GetPetIndexByPetId(1)));

            Play.Do("click WinTap_PetDegrade");
            Assert.True(Play.RunUntil(() => Play.Shown("PetDegrade")));
            Play.Do("click copy(Clone)" + Nth(Play.Do("show petListBox"), "copy(Clone)/lblName", "Fox"));
            Assert.Contains("lblReturnIngot: 200", Play.Do("show PetDegrade"));
            Play.Do("click DEGRADE_BUTTON");
            Play.Do("click TIPBOX_CONFIRM");
            Assert.True(Play.RunUntil(() => PetMgr.Instance.GetPetById(1).level == 0));
            Assert.True(Play.RunUntil(() => Play.Do("show MainPlayerInfo").Contains("MoneyLab: 1200")));
            ClosePets();
        }

        // What levelling and degrading refuse: feeding the wolf at the last level of its quality (the server's
        // refusal and its text), degrading it while it fights (the screen's own tip).
        [Fact]
        public void AWolfAtItsLastLevelAndAFightingPetAreRefused()
        {
            OpenPets();
            Play.Do("click petItem(Clone)" + PetMgr.Instance.GetPetIndexByPetId(2));
            Play.Do("click Pet_Culture");
            Play.Do("click 10000");
            Play.Do("click Pet_CultureSure");
            Assert.True(Play.RunUntil(() => Play.Shown("ObtainTips")));
            Assert.Contains("The pet must evolve before it levels on", Play.Do("show ObtainTips"));

            Play.Do("click WinTap_Close");
            Play.Do("click petItem(Clone)" + PetMgr.Instance.GetPetIndexByPetId(2) + "/RestTran");
            Assert.True(Play.RunUntil(() => PetMgr.Instance.GetPetById(2).fight > 0));
            Play.Do("click WinTap_PetDegrade");
            Assert.True(Play.RunUntil(() => Play.Shown("PetDegrade")));
            Play.Do("click copy(Clone)" + Nth(Play.Do("show petListBox"), "copy(Clone)/lblName", "Wolf"));
            Play.Do("click DEGRADE_BUTTON");
            Assert.Contains("A fighting pet cannot be reset", Play.Do("show ObtainTips"));
            Play.Do("click TIPBOX_CLOSE");
            ClosePets();
        }
    }

    // The pet screen's other tabs (the bag, defence, equipment synthesis) and the treasure, on a role of their own.
    public class PetScreenTests : IClassFixture<City>
    {
        static void OpenTab(string tab, string frame)
        {
            Play.Do("click MainCityFunc_Pet");
            Assert.True(Play.RunUntil(() => Play.Shown("Pet") && PetMgr.Instance.GetPetCount() >= 2));
            Play.Do("click " + tab);
            Assert.True(Play.RunUntil(() => Play.Shown(frame)));
        }

        static void ClosePets()
        {
            Play.Do("click WinTap_Close");
            Play.Do("click WinTap_Close");
            Assert.True(Play.RunUntil(() => !Play.Shown("WinTap")));
        }

        // Clicks until the tip shows the refusal: a tip added while an earlier one fades is lost (ObtainTipsFrame
        // empties its queue as it closes), and a refusal changes nothing.
        static void Refused(string click, string text)
        {
            string tips = string.Empty;
            for (int i = 0; i < 3 && !tips.Contains(text); i++)
            {
                Play.Do("click " + click);
                Play.RunUntil(() => Play.Shown("ObtainTips"));
                tips = Play.Do("show ObtainTips");
            }
            Assert.Contains(text, tips);
        }

        // The bag's page lists the fox and the wolf as summoned; the owl, whose three souls the role holds, is
        // summoned from them and shown.
        [Fact]
        public void TheOwlIsSummonedFromItsSouls()
        {
            OpenTab("tapPetBag", "PetBag");
            string shown = Play.Do("show PetBag");
            Assert.Contains("PetBagItem0/petName: Fox", shown);
            Assert.Contains("PetBagItem0/percentNumLab: Summoned", shown);
            Assert.Contains("PetBagItem2/petName: Owl", shown);
            if (PetMgr.Instance.GetPetById(3) == null)
            {
                Play.Do("click PetBagItem2/summon");
                Assert.True(Play.RunUntil(() => Play.Shown("PetBagShow")));
                Assert.Contains("receiveItem/petName: Owl", Play.Do("show PetBagShow"));
                Play.Do("click PetBagShow_Confirm");
            }
            Assert.Equal(0, BagMgr.Instance.GetItemNumById(16053));
            Assert.Contains("percentNumLab: Summoned", Play.Do("show PetBagItem2"));
            ClosePets();
        }

        // Defence page 1 opens for 100 coin, a pet guards it, and one upgrade raises its quality.
        [Fact]
        public void APageOpensIsGuardedAndUpgrades()
        {
            OpenTab("tapPetDefend", "PetDefend");
            Play.Do("click book1");
            Play.Do("click PetDefend_Active");
            Assert.True(Play.RunUntil(() => PetMgr.Instance.openDefendBookL.Count == 1));
            Play.Do("click pet(Clone)1/defend");
            Assert.True(Play.RunUntil(() => PetMgr.Instance.GetPetByIndex(1).defend));
            Play.Do("click PetDefend_Upgrade");
            Assert.True(Play.RunUntil(() => PetMgr.Instance.openDefendBookL[0].point == 1));
            Assert.Contains("attrCurVal: 1", Play.Do("show PetDefend"));
            ClosePets();
        }

        // The bag's collar box gives six first-grade collars; five of them make a second-grade one: the list shows
        // one of each.
        [Fact]
        public void FiveCollarsMakeABetterOne()
        {
            Play.Do("click MainCityFunc_Bag");
            Assert.True(Play.RunUntil(() => Play.Shown("Bag")));
            Play.Do("click Tap3");
            int box = 0;
            while (ModulBagMgr.Instance.GetCurBagItemByIndex(box).itemId != 16063)
                box++;
            Play.Do("click item_" + box);
            Play.Do("click Bag_Sell");
            Assert.True(Play.RunUntil(() => BagMgr.Instance.GetItemNumById(16061) == 6));
            Play.Do("click Bag_Close");
            OpenTab("tapPetEquipSynthesise", "PetEquipSynthesise");
            Play.Do("click PetEquipSynthesise_Bag_Tab");
            Assert.Contains("PetSynthResItem0/itemNumber: 6", Play.Do("show list"));
            Play.Do("click PetSynthResItem0");
            Play.Do("click PetEquipSynthesise_synth");
            Assert.True(Play.RunUntil(() => BagMgr.Instance.GetItemNumById(16062) == 1));
            Assert.Contains("equipName: Collar II", Play.Do("show list"));
            ClosePets();
        }

        // The pet treasure opens from its tab button: its event's box shows its prices and its first single draw, free,
        // gives a fox soul; its first single diamond draw is free and gives the drop. Its
        // exchange board, in its week, ranks the others' scores and shows the role's spirit; the exchange shop sells a
        // good for spirit (the open board shows what is left) and refuses a dearer one; the equipment treasure it leads
        // to draws too.
        [Fact]
        public void TheTreasuresFirstDrawIsFreeAndItsSpiritBuysAGood()
        {
            OpenTab("WinTap_PetOpenTreasure", "PetOpenTreasure");
            Assert.Contains("oneCostDiamondlabel: 100", Play.Do("show PetOpenTreasure"));
            Assert.Contains("ActivityCostTen: 900", Play.Do("show PetOpenTreasure"));
            int stones = BagMgr.Instance.GetItemNumById(4001), foxes = BagMgr.Instance.GetItemNumById(16051);
            long diamonds = App.game.localUserData.Diaminds_Blue;
            Play.Do("click PetOpenTreasure_ActOne");
            Assert.True(Play.RunUntil(() => Play.Shown("JPTreasureEffect") && BagMgr.Instance.GetItemNumById(16051) == foxes + 1));
            Play.Do("click JPTreasureEffect_Sure");
            Play.Do("click PetOpenTreasure_Diamond_One");
            Assert.True(Play.RunUntil(() => Play.Shown("JPTreasureEffect") && BagMgr.Instance.GetItemNumById(4001) == stones + 1));
            Assert.Equal(diamonds, App.game.localUserData.Diaminds_Blue);
            Play.Do("click JPTreasureEffect_Sure");

            Play.Do("click EXCHANGE_JOIN");
            Assert.True(Play.RunUntil(() => Play.Shown("Exchange")));
            string board = Play.Do("show Exchange");
            Assert.Contains("Name: Ayla", board);
            Assert.Contains("lblSpirit: 300", board);
            Play.Do("click LOTTERY_EXCHANGE");
            Assert.True(Play.RunUntil(() => Play.Shown("Shop")));
            int souls = BagMgr.Instance.GetItemNumById(16052);
            Play.Do("click ShopGood2Buy");
            Play.Do("click shop_itemBuyConfim");
            Assert.True(Play.RunUntil(() => BagMgr.Instance.GetItemNumById(16052) == souls + 1));
            Assert.Contains("lblSpirit: 200", Play.Do("show Exchange"));
            Play.Do("click ShopGood1Buy");
            Refused("shop_itemBuyConfim", "Not enough coin");
            Play.Do("click shop_confirmUIClose");
            Play.Do("click shop_close");
            Play.Do("click EXCHANGE_CLOSE");

            Play.Do("click PetOpenTreasure_Equipment");
            Assert.True(Play.RunUntil(() => Play.Shown("OpenTreasure")));
            Play.Do("click OpenTreasure_One");
            Assert.True(Play.RunUntil(() => Play.Shown("JPTreasureEffect") && BagMgr.Instance.GetItemNumById(4001) == stones + 2));
            Play.Do("click JPTreasureEffect_Sure");
            Play.Do("click OpenTreasure_Close");
            ClosePets();
        }

        // What these screens refuse: opening a page for more coin than held, a synthesis with empty slots, ten draws
        // for more diamonds than held (each with its text).
        [Fact]
        public void APageTooDearEmptySlotsAndTooFewDiamondsAreRefused()
        {
            OpenTab("tapPetDefend", "PetDefend");
            Play.Do("click book2");
            Refused("PetDefend_Active", "Not enough coin to open the page");

            Play.Do("click tapPetEquipSynthesise");
            Assert.True(Play.RunUntil(() => Play.Shown("PetEquipSynthesise")));
            Refused("PetEquipSynthesise_synth", "Five pieces are needed");

            Play.Do("click WinTap_PetOpenTreasure");
            Assert.True(Play.RunUntil(() => Play.Shown("PetOpenTreasure")));
            for (int i = 0; i < 2 && !Play.Shown("CommonBuy"); i++)
            {
                Play.Do("click PetOpenTreasure_Diamond_Ten");
                Play.RunUntil(() => Play.Shown("CommonBuy") || Play.Shown("JPTreasureEffect"));
                Play.Do("click JPTreasureEffect_Sure");
            }
            Assert.Contains("Not enough diamonds", Play.Do("show CommonBuy"));
            Play.Do("click CommonBuy_close");
            ClosePets();
        }
    }
}
