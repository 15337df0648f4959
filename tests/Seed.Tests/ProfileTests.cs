using Xunit;

namespace Seed.Tests
{
    public class ProfileTests : IClassFixture<City>
    {
        readonly City city;

        public ProfileTests(City city)
        {
            this.city = city;
        }

        // The head opens the role's profile with its stats, an attribute's and a worn item's tips; the titles tab lists the
        // two titles held, one is worn and its tip shows. The battle tab's stage stars rise after a won stage.
        [Fact]
        public void TheProfileShowsItsStatsAndATitleIsWorn()
        {
            Play.Do("click MainPlayerInfo_Head");
            Assert.True(Play.RunUntil(() => Play.Do("show Attrs").Contains("A0/AtValue: 550")));
            string profile = Play.Do("show Profile");
            Assert.Contains("NickName: " + city.RoleName, profile);
            Assert.Contains("FightingCapacity: 132", profile);
            Assert.Contains("Career: Career:Monkey", profile);
            Play.Do("click Attrs/A5");
            Assert.True(Play.RunUntil(() => Play.Do("show ToolTips").Contains("stringTip/Name: Resilience")));
            Play.Do("click tooltips_close");
            Play.Do("click Equips/Item(Clone)#3");
            Assert.True(Play.RunUntil(() => Play.Do("show ToolTips").Contains("equipTip/Name: Starter sword")));
            Play.Do("click tooltips_close");
            Play.Do("click Tabs/Title");
            Assert.True(Play.RunUntil(() => Play.Do("show MyTitles").Contains("nameLab: Star gazer")));
            Play.Do("click MyTitles/Item(Clone)/Wear#2");
            Assert.True(Play.RunUntil(() => App.game.localUserData.titleId == 2));
            Assert.Contains("titleLab: Star gazer", Play.Do("show titleLab"));
            Play.Do("click MyTitles/Item(Clone)#2");
            Assert.True(Play.RunUntil(() => Play.Do("show ToolTips").Contains("titleTip/Attribute: Defense : 5")));
            Play.Do("click tooltips_close");
            Play.Do("click Tabs/Battle");
            Assert.True(Play.RunUntil(() => Play.Do("show Profile").Contains("BattleScore_SinglePVE_Stars: 0")));
            Play.Do("click Profile_close");

            Assert.True(Play.WinTheFirstStage());
            Play.Do("click BattleAccounts_Ensure");
            Assert.True(Play.RunUntil(() => Play.Shown("SinglePveMap")));
            Play.Do("click SinglePveMap_Close");
            Play.Do("click MainPlayerInfo_Head");
            Play.Do("click Tabs/Battle");
            Assert.True(Play.RunUntil(() => Play.Do("show Profile").Contains("BattleScore_SinglePVE_Stars: 3")));
            Play.Do("click Profile_close");
        }

        // The city's fashion icon (from level 10) opens the profile on its fashion tab, whose tip says when fashions open;
        // at level 20 (the client's level raised, as a GM's would be) it lists the career's outfits, owned and not, and the
        // weapon skin; one not owned is tried on, an owned one taken on and off, and worn again it stays worn when reopened.
        [Fact]
        public void FashionsAreTriedOnTakenOnAndOff()
        {
            App.game.localUserData.Level = 10;
            Assert.True(Play.RunUntil(() => MainCityFunc.Instance.fashionIcon.activeSelf));
            Play.Do("click MainCityFunc_Fashion");
            Assert.True(Play.RunUntil(() => global::Player.Command("show ObtainTips").Contains("Your level is too low for fashion")));
            Play.Do("click Profile_close");
            App.game.localUserData.Level = 20;
            Play.Do("click MainCityFunc_Fashion");
            Assert.True(Play.RunUntil(() => Play.Do("show Fashions").Contains("fashionname: Night cloak ")));
            Assert.Contains("fashionname: Festival robe Lv0\nItem(Clone)/prop1: HP+100", Play.Do("show Fashions"));
            Assert.Contains("fashionname: Sun blade Lv0\nItem(Clone)/prop1: Damage+25", Play.Do("show wFashions"));
            Play.Do("click Fashions/Item(Clone)#2");
            Assert.Contains("description: Found in the equipment treasure", Play.Do("show Fashions"));
            Assert.Equal(35102, FashionMgr.Instance.TryFashionID);
            Play.Do("click Fashions/Item(Clone)/TakeOn");
            Assert.True(Play.RunUntil(() => App.game.localUserData.fashionChest == 35101));
            Play.Do("click Fashions/Item(Clone)/TakeOff");
            Assert.True(Play.RunUntil(() => App.game.localUserData.fashionChest == -1));
            Play.Do("click Fashions/Item(Clone)/TakeOn");
            Assert.True(Play.RunUntil(() => App.game.localUserData.fashionChest == 35101));
            Play.Do("click Profile_close");
            Play.Do("click MainCityFunc_Fashion");
            Assert.True(Play.RunUntil(() => Play.Do("show Fashions").Contains("Item(Clone)/TakeOff")));
            Play.Do("click Profile_close");
            App.game.localUserData.Level = 1;
        }

        // The rankings' scene lists the level ranking of the eight roles, the role last with its career's name as the profile
        // gives it, and the role's own places; the cups ranking shows each role's cups in the PVP league and its league.
        [Fact]
        public void RankingsListTheRolesAndTheRolesOwnPlaces()
        {
            Play.Do("click Menu_rank");
            Assert.True(Play.RunUntil(() => Play.Shown("RankingUI")));
            Play.Do("click Ranking1");
            Play.Do("click RankingUI_Details");
            Assert.True(Play.RunUntil(() => Play.Shown("Ranking")));
            string level = Play.Do("show Ranking");
            Assert.Contains("Name: Ayla", level);
            Assert.Contains("Name: " + city.RoleName + "\nRows/Row(Clone)/Value1: 1\nRows/Row(Clone)/Value2: Monkey", level);
            Assert.Equal(8, RankMgr.Instance.rankTypeDic[(int)ranking.RankingType.LEVEL].rankDic.Count);
            Play.Do("click Tags/Mine");
            Assert.True(Play.RunUntil(() => RankMgr.Instance.rankTypeDic.ContainsKey(0)));
            Assert.Equal(8, RankMgr.Instance.rankTypeDic[0].rankDic[0].rankId);
            Play.Do("click Rank_close");
            Play.Do("click Ranking6");
            Play.Do("click RankingUI_Details");
            Assert.True(Play.RunUntil(() => Play.Shown("Ranking")));
            string cups = Play.Do("show Ranking");
            Assert.Contains("value2Title: League", cups);
            Assert.Contains("Name: " + city.RoleName + "\nRows/Row(Clone)/Value1: 1000\nRows/Row(Clone)/Value2: Silver league", cups);
            Assert.Contains("Name: Bram\nRows/Row(Clone)/Value1: 930\nRows/Row(Clone)/Value2: Bronze league", cups);
            Play.Do("click Rank_close");
            Play.Do("click RankingUI_Close");
            Assert.True(Play.RunUntil(() => Play.Shown("MainCityFunc")));
        }

        // "I want stronger" lists its advice by tab; the growth tab's stars lead to the constellation.
        [Fact]
        public void TheStrongerAdviceLeadsToItsScreen()
        {
            Play.Do("click MainPlayerInfo_Stronger");
            Assert.True(Play.RunUntil(() => Play.Shown("IWantStronger")));
            Assert.Contains("Name: Strengthen your gear", Play.Do("show IWantStronger"));
            Play.Do("click Tabs/Tab(Clone)#2");
            Play.Do("click Tab(Clone)/ActiveTap/Item(Clone)");
            Assert.True(Play.RunUntil(() => Play.Shown("Constellation")));
            Play.Do("click Constellation_Close");
        }
    }
}
