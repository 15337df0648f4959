using Xunit;

namespace Seed.Tests
{
    public class SpiritTests : IClassFixture<City>
    {
        // From the wing screen's spirit tab: the page shows the first spirit and its group's next level for 100 coin;
        // the level-up takes the coin, shows the next cost, and once its star has flown the page read again shows
        // spirit level 1 with its hp, which meets the first spirit's condition. The spirit is gained, set to follow and its
        // first skill chosen; reopened, the screen shows it followed and the skill kept, and gaining it again is refused.
        [Fact]
        public void TheSpiritScreenOpensAndAGroupLevelsUp()
        {
            WingTests.OpenWing();
            Play.Do("click WinTap_Jingling");
            Assert.True(Play.RunUntil(() => Play.Shown("Jingling")));
            string shown = Play.Do("show Jingling");
            Assert.Contains("nickname: Ember", shown);
            Assert.Contains("receiveOtherLabel: Spirit level 0/1", shown);
            Assert.Contains("res0/number: 100", shown);
            long coin = App.game.localUserData.Coin;

            Play.Do("click jingling_Evolution");
            Assert.True(Play.RunUntil(() => Play.Do("show Jingling").Contains("level: 1")));
            shown = Play.Do("show Jingling");
            Assert.Contains("res0/number: 200", shown);
            Assert.Contains("props/p0: 50", shown);
            Assert.Contains("receiveOtherLabel: Spirit level 1/1", shown);
            Assert.Equal(coin - 100, App.game.localUserData.Coin);

            Play.Do("click jingling_Reward");
            Play.Do("click Jingling_FollowBtn");
            Assert.True(Play.RunUntil(() => Play.Do("show ObtainTips").Contains("Ember follows you")));
            Play.Do("click Jingling_Skill");
            Play.Do("click skillItem(Clone)/select");
            Play.Do("click JinglingSkill_ClickBg");
            Play.Do("click WinTap_Close");
            Assert.True(Play.RunUntil(() => !Play.Shown("Jingling")));
            WingTests.OpenWing();
            Play.Do("click WinTap_Jingling");
            Assert.True(Play.RunUntil(() => Play.Shown("Jingling") && App.game.localUserData.mHunjiId == 1611));
            Assert.True(Jingling.Instance.followCheck.gameObject.activeSelf);
            Play.Do("click jingling_Reward");
            Assert.True(Play.RunUntil(() => Play.Do("show ObtainTips").Contains("That spirit is yours already")));
            Play.Do("click WinTap_Close");
            Assert.True(Play.RunUntil(() => !Play.Shown("Jingling")));
        }
    }
}
