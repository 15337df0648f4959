using Xunit;

namespace Seed.Tests
{
    public class WingTests : IClassFixture<City>
    {
        internal static void OpenWing()
        {
            Play.Do("click MainCityFunc_Wing");
            Assert.True(Play.RunUntil(() => Play.Shown("Wing")));
        }

        // From the city's wing button: the light wing goes up two levels for coin and a feather each (its attack
        // shown rising), and at its top evolves into the storm wing, whose effect screen names it.
        [Fact]
        public void TheWingLevelsUpAndEvolvesWithItsEffect()
        {
            OpenWing();
            string shown = Play.Do("show Wing");
            Assert.Contains("wingNameLab: Light wing", shown);
            Assert.Contains("valLab: 10", shown);
            Assert.Contains("openObj/res0/Num: 3/1", shown);
            long coin = App.game.localUserData.Coin;

            Play.Do("click Wing_Upgrade");
            Assert.True(Play.RunUntil(() => App.game.localUserData.wingLv == 2));
            Assert.Contains("valLab: 20", Play.Do("show Wing"));
            Play.Do("click Wing_Upgrade");
            Assert.True(Play.RunUntil(() => App.game.localUserData.wingLv == 3));
            Play.Do("click Wing_Evolution");
            Assert.True(Play.RunUntil(() => Play.Shown("WingEffect")));
            Assert.Contains("Name: Storm wing", Play.Do("show WingEffect"));
            Play.Do("click WingEffect_Confirm");
            Assert.Contains("wingNameLab: Storm wing", Play.Do("show Wing"));
            Assert.Equal(coin - 600, App.game.localUserData.Coin);
            Play.Do("click WinTap_Close");
        }
    }

    public class WingRefusalTests : IClassFixture<City>
    {
        // The wing screen's own check: a step without its feathers (the storm wing's takes five) is refused with
        // its text, and nothing is sent.
        [Fact]
        public void AStepWithoutItsFeathersIsRefused()
        {
            WingTests.OpenWing();
            string tips = string.Empty;
            for (int i = 0; i < 4 && !tips.Contains("Not enough materials"); i++)
            {
                if (!Play.Do("click Wing_Upgrade").StartsWith("clicked"))
                    Play.Do("click Wing_Evolution");
                Play.Do("wait 1");
                if (Play.Shown("WingEffect"))
                    Play.Do("click WingEffect_Confirm");
                tips = Play.Shown("ObtainTips") ? Play.Do("show ObtainTips") : string.Empty;
            }
            Assert.Contains("Not enough materials", tips);
            Assert.Equal(4, App.game.localUserData.wingLv);
            Play.Do("click WinTap_Close");
        }
    }
}
