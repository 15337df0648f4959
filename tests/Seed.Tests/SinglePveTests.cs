using Xunit;

namespace Seed.Tests
{
    public class SinglePveTests : IClassFixture<City>
    {
        // The city's map opens on chapter 1 with its two stages; the second waits for the first to be passed. The
        // chapter's star box shows its first reward (500 coin, two elixirs) for 3 stars, without its receive button with
        // none; its arrows lead only to the levels there are (the second, and back). The first stage shows the drop it
        // gives (40 of the role's 60 stamina) and is fought to the end by auto battle: the finish is sent, the accounts
        // show its three star conditions met, then its drop (300 coin, one item), and back on the map the stage holds its
        // three stars and the second stage is open. The box now gives its coin and shows the next one, for 6 stars,
        // without its receive button. With 20 stamina left, the first stage is refused. Five sweeps of it (200 stamina)
        // with 120 bought are refused for the elixirs; with one Elixir and two Small ones used they give five drops for
        // the stamina. In the fight a potion fills the role's HP and one of the two is gone; with none left their refill
        // is offered.
        [Fact]
        public void AStageIsWonForItsStarsAndRewardsAndRefusedWithoutStamina()
        {
            Play.Do("click MainCityFunc_Map");
            Assert.Contains("chapterLab: Chapter 1", Play.Do("show SinglePveMap"));
            Play.Do("click SinglePveMap_StarBox");
            Assert.Equal("no object SinglePveMap_StarLeft", Play.Do("click SinglePveMap_StarLeft"));
            Play.Do("click SinglePveMap_StarRight");
            Assert.Equal("no object SinglePveMap_StarRight", Play.Do("click SinglePveMap_StarRight"));
            Play.Do("click SinglePveMap_StarLeft");
            Assert.Contains("starNeed: Needs 3 stars\nitem0/numbLab: 500", Play.Do("show starGiftPop"));
            Assert.Equal("no object SinglePveMap_ReceiveStarBox", Play.Do("click SinglePveMap_ReceiveStarBox"));
            Play.Do("click SinglePveMap_CloseStarBox");
            Assert.Equal("not clickable mapItem1", Play.Do("click mapItem1"));
            Play.Do("click mapItem0");
            string info = Play.Do("show SinglePveMapInfo");
            Assert.Contains("rewardItem0/numbLab: x300", info);
            Assert.Contains("titleLab0: Forest Edge", info);
            Play.Do("click SinglePveMapInfo_Enter");
            Assert.True(Play.RunUntil(() => Play.Shown("joystick")));
            Assert.True(Play.RunUntil(() => App.game.localUserData.actorData.HP < App.game.localUserData.actorData.HPMAX));
            Play.Do("click Medicine_ClickTakenItem");
            Assert.True(Play.RunUntil(() => global::Player.Command("show BattlePlayerInfo").Contains("Precent: 100%")));
            Assert.Contains("item/numLab: 1", Play.Do("show joystick"));
            Play.Do("click Medicine_ClickTakenItem");
            Play.Do("click Medicine_ClickTakenItem");
            Assert.Contains("Title1: Next potion in 04:5", Play.Do("show ResetMedicine"));
            Play.Do("click ResetMedicine_Cancel");
            Play.Do("click joystick_Auto");

            Assert.True(Play.RunUntil(() => Play.Shown("BattleAccounts")) || Play.RunUntil(() => Play.Shown("BattleAccounts")));
            Assert.True(Play.RunUntil(() => Play.Shown("assess")));
            Assert.Contains("desc/desc1: Clear the stage\ndesc/desc2: Clear it within 120 seconds\ndesc/desc3: Reach a combo of 3", Play.Do("show assess"));
            Assert.True(Play.RunUntil(() => global::Player.Command("show BattleAccounts").Contains("gift0/numbLab: x300") && global::Player.Command("show BattleAccounts").Contains("gift1/numbLab: x1")));

            Play.Do("click BattleAccounts_Ensure");
            Assert.True(Play.RunUntil(() => Play.Shown("SinglePveMap")));
            string map = Play.Do("show SinglePveMap");
            Assert.Contains("staminaLab: 20\nstarLab: 3/3", map);
            Assert.Contains("mapItem0/starNumbLab: 3", map);
            Play.Do("click SinglePveMap_StarBox");
            Play.Do("click SinglePveMap_ReceiveStarBox");
            Assert.True(Play.RunUntil(() => Play.Do("show MainPlayerInfo").Contains("MoneyLab: 1800")));
            Assert.Contains("starNeed: Needs 6 stars\nitem0/numbLab: 1\nitem0/nameLab: Elixir", Play.Do("show starGiftPop"));
            Assert.Equal("no object SinglePveMap_ReceiveStarBox", Play.Do("click SinglePveMap_ReceiveStarBox"));
            Play.Do("click SinglePveMap_CloseStarBox");
            Assert.Equal("clicked mapItem1", Play.Do("click mapItem1"));

            Play.Do("click mapItem0");
            Play.Do("click SinglePveMapInfo_Enter");
            Assert.Contains("Text: Not enough stamina", Play.Do("show CommonBuy"));
            Assert.IsType<NpcSceneState>(App.game.sceneMgr.State);

            Play.Do("click CommonBuy_close");
            Play.Do("click MainPlayerInfo_AddStamina");
            Play.Do("click StaminaBuy_Confirm");
            Play.Do("click MainPlayerInfo_AddStamina");
            Play.Do("click StaminaBuy_Confirm");
            Assert.True(Play.RunUntil(() => App.game.localUserData.Stamina == 120));
            Play.Do("click SinglePveMapInfo_Sweep5");
            Play.Do("click items1/evt");
            Play.Do("click items0/evt");
            Play.Do("click items0/evt");
            Assert.True(Play.RunUntil(() => App.game.localUserData.Stamina == 210));
            Play.Do("click StaminaTips_Close");
            Play.Do("click SinglePveMapInfo_Sweep5");
            Assert.True(Play.RunUntil(() => Play.Do("show MainPlayerInfo").Contains("MoneyLab: 3300")));
            Assert.Contains("EnergyLab: 10/100", Play.Do("show MainPlayerInfo"));
        }
    }

    public class StaminaTipsTests : IClassFixture<City>
    {
        // The first stage won leaves 20 stamina; its sweep (40) with the elixirs of gift_stamina_elixir_of_life in the bag
        // shows the stamina tips with each elixir's count; a small elixir used gives 20 stamina and is gone from the count.
        // The sweep then takes the 40 stamina for the stage's drop (300 coin).
        [Fact]
        public void ASweepWithTooLittleStaminaOffersTheElixirs()
        {
            Assert.True(Play.WinTheFirstStage());
            Assert.True(Play.RunUntil(() => global::Player.Command("show BattleAccounts").Contains("gift1/numbLab: x1")));
            Play.Do("click BattleAccounts_Ensure");
            Assert.True(Play.RunUntil(() => Play.Shown("SinglePveMap")));

            Play.Do("click mapItem0");
            Play.Do("click SinglePveMapInfo_Sweep");
            string tips = Play.Do("show StaminaTips");
            Assert.Contains("items0/itemname: Small Elixir\nitems0/title: \nitems0/num: 3", tips);
            Assert.Contains("items1/itemname: Elixir\nitems1/title: \nitems1/num: 1", tips);
            Play.Do("click items0/evt");
            Assert.True(Play.RunUntil(() => App.game.localUserData.Stamina == 40));
            Assert.Contains("items0/num: 2", Play.Do("show StaminaTips"));
            Assert.Contains("EnergyLab: 40/100", Play.Do("show MainPlayerInfo"));
            Play.Do("click StaminaTips_Close");
            Play.Do("click SinglePveMapInfo_Sweep");
            Assert.True(Play.RunUntil(() => Play.Do("show MainPlayerInfo").Contains("MoneyLab: 1600") && Play.Do("show MainPlayerInfo").Contains("EnergyLab: 0/100")));
        }
    }
}
