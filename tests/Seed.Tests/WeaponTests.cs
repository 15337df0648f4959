using Xunit;

namespace Seed.Tests
{
    public class WeaponTests : IClassFixture<City>
    {
        internal static void OpenWeapons()
        {
            Play.Do("click MainCityFunc_Weapon");
            Assert.True(Play.RunUntil(() => Play.Shown("Weapon")));
        }

        // From the city's weapon button: the role's iron blade and the pets' claw are shown with the soul points held;
        // three souls put into the blade, ten points each, fill its first grade and the next grade's cost shows. The daily
        // reward gives the league's 500 coin once; taken again, it is refused.
        [Fact]
        public void SoulsFillTheWeaponsGrade()
        {
            OpenWeapons();
            string shown = Play.Do("show Weapon");
            Assert.Contains("items0/name: Iron blade", shown);
            Assert.Contains("items1/name: Pet claw", shown);
            Assert.Contains("pointlabel: 30", shown);
            Assert.Contains("coinitem/soulvalue: 10", shown);

            for (int i = 1; i <= 3; i++)
            {
                Play.Do("click Weapon_AddSoul");
                Assert.True(Play.RunUntil(() => App.game.localUserData.Denounce == 30 - 10 * i));
            }
            Assert.True(Play.RunUntil(() => WeaponMgr.Instance.weapon_role.grade == 2));
            shown = Play.Do("show Weapon");
            Assert.Contains("coinitem/soulvalue: 20", shown);
            Assert.Contains("pointlabel: 0", shown);

            long coin = App.game.localUserData.Coin;
            Play.Do("click Weapon_Get");
            Assert.True(Play.RunUntil(() => App.game.localUserData.Coin == coin + 500));
            Play.Do("click Weapon_Get");
            Assert.True(Play.RunUntil(() => Play.Do("show ObtainTips").Contains("Today's reward is taken already")));
            Play.Do("click Weapon_Close");
        }
    }

    public class WeaponRefusalTests : IClassFixture<City>
    {
        // The weapon screen's own check: a soul the points held can't pay for is refused with its text.
        [Fact]
        public void ASoulWithoutItsPointsIsRefused()
        {
            WeaponTests.OpenWeapons();
            for (int i = 0; i < 4 && App.game.localUserData.Denounce >= 10; i++)
            {
                int before = App.game.localUserData.Denounce;
                Play.Do("click Weapon_AddSoul");
                Play.RunUntil(() => App.game.localUserData.Denounce < before);
            }
            Play.Do("click Weapon_AddSoul");
            Assert.Contains("Not enough soul points", Play.Do("show ObtainTips"));
            Assert.Equal(2, WeaponMgr.Instance.weapon_role.grade);
            Play.Do("click Weapon_Close");
        }
    }
}
