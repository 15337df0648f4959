using Xunit;

namespace Seed.Tests
{
    public sealed class EquipmentTests : System.IDisposable
    {
        // The iron ring worn from the bag's equipment tab takes the starter ring's place (and at a GM's level 20 the
        // great sword the weapon's); on the equipment screen the weapon strengthens to level 1 for its coin and stone
        // (the strengthening reward of level 11 is refused; with the lucky cat's coin and the shop's hundred stones
        // each piece's one-key takes it to 11: the reward's bonus is given once, then refused; one-key again takes a piece
        // on to the role's level 20, and a level more is refused), a red gem goes into the ring's first socket and is
        // upgraded there (an empty socket's upgrade is hidden), and three red gems synthesise into the next tier. The great
        // sword is refused its promotion to the hero sword of level 30; at 30 it is promoted for two ore, and with nothing
        // left to promote the promote button is hidden.
        [Fact]
        public void WearStrengthenSetAGemAndSynthesise()
        {
            string gm = "Forge" + System.Environment.TickCount % 100000;
            Play.Start(gm);
            Play.LogInToCity(name: gm);
            Play.GmLevel(20);
            Play.Do("click MainCityFunc_Bag");
            Assert.True(Play.RunUntil(() => Play.Shown("Bag") && ModulBagMgr.Instance.GetAllBagItemsCount() > 0));
            Play.Do("click Tap2");
            foreach (string piece in new[] { "Iron ring", "Great sword" })
            {
                for (int i = 0; i < 12 && Bag.Instance.bagTip.nameLabel.text != piece; i++)
                    Play.Do("click item_" + i);
                Play.Do("click Bag_Compose");
            }
            Play.Do("click Bag_Close");
            Assert.True(Play.RunUntil(() => App.game.localUserData.ring == 16007));

            Play.Do("click MainCityFunc_Equipment");
            Assert.True(Play.RunUntil(() => Play.Shown("Equipment") && Equipment.Instance.strength.NameLab.text == "Weapon"));
            Play.Do("click Equipment_Strength");
            Assert.True(Play.RunUntil(() => Equipment.Instance.strength.StrengthLevelLab.text == "1"));
            Assert.Equal("200", Equipment.Instance.strength.CostGoldLab.text);
            Assert.Contains("MoneyLab: 900", Play.Do("show MainPlayerInfo"));
            Play.Do("click Equipment_Strength_Award");
            Assert.True(Play.RunUntil(() => Play.Do("show ObtainTips").Contains("Every piece worn needs the reward's strengthening level")));
            Play.Do("click Equipment_Back");
            Play.Do("click MainCityFunc_LuckyCat");
            Assert.True(Play.RunUntil(() => Play.Shown("LuckyCat")));
            for (int i = 0; i < 3; i++)
                Play.Do("click LuckyCat_Money");
            Assert.True(Play.RunUntil(() => App.game.localUserData.Coin == 4900));
            Play.Do("click LuckyCat_Close");
            Play.Do("click MainCityFunc_Shop");
            Assert.True(Play.RunUntil(() => Play.Shown("Shop")));
            Play.Do("click shopTag0");
            Assert.True(Play.RunUntil(() => Play.Do("show Shop").Contains("ShopGood2/itemName: Strengthening stone")));
            Play.Do("click ShopGood2Buy");
            Play.Do("click shop_itemBuyConfim");
            Assert.True(Play.RunUntil(() => BagMgr.Instance.GetItemNumById(4101) == 101));
            Play.Do("click shop_close");
            Play.Do("click MainCityFunc_Equipment");
            Assert.True(Play.RunUntil(() => Play.Shown("Equipment")));
            for (int i = 1; i <= 6; i++)
            {
                Play.Do("click equipItems/copyItem(Clone)#" + i);
                Play.Do("click Equipment_OneKeyStrength");
                Play.Do("click EquipOneKeyStrength_Strength");
                Assert.True(Play.RunUntil(() => Play.Shown("AwardTip")));
                Play.Do("click AwardTip_Close");
            }
            Play.Do("click Equipment_Strength_Award");
            Assert.True(Play.RunUntil(() => Play.Do("show AwardTip").Contains("Title: Set bonus of strengthening rank 1 taken")));
            Assert.Contains("props/prop0: Attack[54ff00]+20[-]\nprops/prop1: Defense[54ff00]+10[-]", Play.Do("show AwardTip"));
            Play.Do("click AwardTip_Close");
            Assert.DoesNotContain("Every piece worn", Play.Do("show ObtainTips"));
            Play.Do("click Equipment_Strength_Award");
            Assert.True(Play.RunUntil(() => Play.Do("show ObtainTips").Contains("Every piece worn needs the reward's strengthening level")));
            Play.Do("click Equipment_OneKeyStrength");
            Play.Do("click EquipOneKeyStrength_Strength");
            Assert.True(Play.RunUntil(() => Equipment.Instance.strength.StrengthLevelLab.text == "10"));
            Play.Do("click Equipment_Strength");
            Assert.Contains("Needs level 21", Play.Do("show ObtainTips"));

            Play.Do("click EquipTab_Jewel");
            Assert.StartsWith("no object", Play.Do("click Equipment_Jewel_Update"));
            Play.Do("click jewelEquips/copyItem(Clone)#2");
            Play.Do("click jewelItems/copyItem(Clone)#1");
            Assert.True(Play.RunUntil(() => EquipmentInlayItems.Instance.EquipmentInlayItemsList[0].ItemId == 16011));
            Play.Do("click Equipment_Jewel_Update");
            Assert.Contains("CostNumLab: 6/2", Play.Do("show EquipJewelUp"));
            Play.Do("click Equip_Jewel_Up");
            Assert.True(Play.RunUntil(() => EquipmentInlayItems.Instance.EquipmentInlayItemsList[0].ItemId == 16012));
            Assert.Contains("+12", Play.Do("show inlayItems"));

            Play.Do("click EquipTab_Synthesise");
            Assert.Contains("NumberLab: 4", Play.Do("show diamondItems"));
            Play.Do("click Equipment_Once_Synthesise");
            Assert.True(Play.RunUntil(() => BagMgr.Instance.GetItemNumById(16012) == 1));
            Assert.Contains("NumberLab: 1", Play.Do("show diamondItems"));
            Play.Do("click Equipment_Back");

            Play.Do("click MainCityFunc_Equipment");
            Play.Do("click EquipTab_Promote");
            Assert.True(Play.RunUntil(() => Play.Do("show promote").Contains("NameLab: Great sword\nLevelLab: 10\nNextLevelLab: 30")));
            Assert.Contains("ResNameLab1: Iron ore\nResNumLab0: \nResNumLab1: 5/2", Play.Do("show promote"));
            Play.Do("click Equipment_Protome");
            Assert.True(Play.RunUntil(() => Play.Do("show ObtainTips").Contains("Your level is too low for the promoted piece")));
            Play.Do("click Equipment_Back");
            Play.GmLevel(30);
            Play.Do("click MainCityFunc_Equipment");
            Play.Do("click EquipTab_Promote");
            Play.Do("click Equipment_Protome");
            Assert.True(Play.RunUntil(() => App.game.localUserData.weapon == 16008 && Play.Shown("AwardTip")));
            Assert.Equal(3, BagMgr.Instance.GetItemNumById(16002));
            Play.Do("click AwardTip_Close");
            Assert.StartsWith("no object", Play.Do("click Equipment_Protome"));
            Play.Do("click Equipment_Back");
        }

        public void Dispose()
        {
            Play.Stop();
        }
    }

    public class EquipmentRefusalTests : IClassFixture<City>
    {
        // What the equipment screen refuses itself: strengthening past the role's level, strengthening with no
        // stone left (the buy prompt), a tab below its level; each shows its message.
        [Fact]
        public void TooHighALevelNoStoneAndALockedTabAreRefused()
        {
            Play.Do("click MainCityFunc_Equipment");
            Assert.True(Play.RunUntil(() => Play.Shown("Equipment") && Equipment.Instance.strength.NameLab.text == "Weapon"));
            Play.Do("click Equipment_Strength");
            Assert.True(Play.RunUntil(() => Equipment.Instance.strength.StrengthLevelLab.text == "1"));
            Play.Do("click Equipment_Strength");
            Assert.Contains("Needs level 2", Play.Do("show ObtainTips"));

            Play.Do("click equipItems/copyItem(Clone)#2");
            Play.Do("click Equipment_OneKeyStrength");
            Play.Do("click EquipOneKeyStrength_Strength");
            Assert.True(Play.RunUntil(() => BagMgr.Instance.GetItemNumById(4101) == 0));
            Play.Do("click equipItems/copyItem(Clone)#3");
            Play.Do("click Equipment_Strength");
            Assert.Contains("Text: Not enough strengthening stones", Play.Do("show CommonBuy"));
            Play.Do("click CommonBuy_close");

            Play.Do("click EquipTab_Promote");
            Assert.Contains("Opens at level 20", Play.Do("show ObtainTips"));
            Play.Do("click Equipment_Back");
        }
    }

    public class EquipmentOneKeyTests : IClassFixture<City>
    {
        // Ten treats spend the coin: one-key strengthening is refused; the first task's level and coin and the starter
        // stones let the weapon's one-key take levels 1 and 2 at once: the frame shows their summed coin and stones and the rank
        // reached, its confirm strengthens and closes it.
        [Fact]
        public void OneKeyShowsTheSumsAndStrengthensTwoLevels()
        {
            Play.Do("click MainCityFunc_Cards");
            Assert.True(Play.RunUntil(() => Play.Shown("Card")));
            Play.Do("click treat1/Card_TreatTen");
            Assert.True(Play.RunUntil(() => App.game.localUserData.Coin == 0));
            Play.Do("click Card_Close");
            Play.Do("click MainCityFunc_Equipment");
            Assert.True(Play.RunUntil(() => Play.Shown("Equipment") && Equipment.Instance.strength.NameLab.text == "Weapon"));
            Play.Do("click Equipment_OneKeyStrength");
            Assert.Contains("Text: Not enough coin", Play.Do("show CommonBuy"));
            Play.Do("click CommonBuy_close");
            Play.Do("click Equipment_Back");

            Play.HandInTheFirstTask();
            Assert.True(Play.RunUntil(() => App.game.localUserData.Level == 2 && App.game.localUserData.Coin == 500));

            Play.Do("click MainCityFunc_Equipment");
            Assert.True(Play.RunUntil(() => Play.Shown("Equipment") && Equipment.Instance.strength.NameLab.text == "Weapon"));
            Play.Do("click Equipment_OneKeyStrength");
            string shown = Play.Do("show EquipOneKeyStrength");
            Assert.Contains("CoinLab: 300\nResLab: Strengthening stonex2", shown);
            Assert.Contains("CurRankLab: Rank 0 star 0\nNextRankLab: Rank 0 star 2", shown);
            Play.Do("click EquipOneKeyStrength_Strength");
            Assert.True(Play.RunUntil(() => !Play.Shown("EquipOneKeyStrength") && Equipment.Instance.strength.StrengthLevelLab.text == "2"));
            Assert.Contains("MoneyLab: 200", Play.Do("show MainPlayerInfo"));
            Play.Do("click Equipment_Back");
        }
    }

    public class EquipmentDevourGildTests : IClassFixture<City>
    {
        // Ore devoured into the weapon: five are more than the coin pays for (the buy prompt), three fill its step and
        // make it the next step's blade; then the blade is gilded once for coin and feathers, and a second gild with
        // too few feathers is refused.
        [Fact]
        public void DevourAdvancesTheWeaponAndGildRaisesItsLevel()
        {
            Play.Do("click MainCityFunc_Equipment");
            Assert.True(Play.RunUntil(() => Play.Shown("Equipment") && Equipment.Instance.strength.NameLab.text == "Weapon"));
            Play.Do("click EquipTab_Devour");
            Assert.True(Play.RunUntil(() => EquipmentDevour.Instance.ExpLab.text == "0/100"));
            for (int i = 0; i < 5; i++)
                Play.Do("click resItem(Clone)");
            Assert.Equal("1200", EquipmentDevour.Instance.CostLab.text);
            Play.Do("click Equipment_devour");
            Assert.Contains("Text: Not enough coin", Play.Do("show CommonBuy"));
            Play.Do("click CommonBuy_close");
            Play.Do("click resItem(Clone)/Remove");
            Play.Do("click resItem(Clone)/Remove");
            Play.Do("click Equipment_devour");
            Assert.True(Play.RunUntil(() => EquipmentDevour.Instance.NameLab.text == "Bronze blade"));
            Assert.Contains("quality rose", Play.Do("show ObtainTips"));
            Assert.Equal("20/999999", EquipmentDevour.Instance.ExpLab.text);
            Assert.Contains("MoneyLab: 280", Play.Do("show MainPlayerInfo"));

            Play.Do("click EquipTab_Gild");
            Assert.True(Play.RunUntil(() => EquipmentGild.Instance.curNameLab.text == "Bronze blade +0"));
            Play.Do("click Equipment_Gild");
            Assert.True(Play.RunUntil(() => EquipmentGild.Instance.curNameLab.text == "Bronze blade +1"));
            Assert.Contains("normal/AttLab0: 22", Play.Do("show gild"));
            Assert.True(Play.RunUntil(() => !Play.Shown("ObtainTips")));
            Play.Do("click Equipment_Gild");
            Assert.True(Play.RunUntil(() => Play.Do("show ObtainTips").Contains("Not enough materials to gild")));
            Play.Do("click Equipment_Back");
        }
    }
}
