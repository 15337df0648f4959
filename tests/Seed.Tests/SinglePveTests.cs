using Xunit;

namespace Seed.Tests
{
    public class SinglePveTests : IClassFixture<City>
    {
        // The city's map opens on chapter 1 with its two stages; the second waits for the first to be passed. The
        // first (40 of the role's 60 stamina) is fought to the end by auto battle: the finish is sent, the accounts
        // show its three star conditions met, then its drop (300 coin, one item), and back on the map the stage holds its
        // three stars and the second stage is open. With 20 stamina left, the first is refused.
        [Fact]
        public void AStageIsWonForItsStarsAndRewardsAndRefusedWithoutStamina()
        {
            Play.Do("click MainCityFunc_Map");
            Assert.Contains("chapterLab: Chapter 1", Play.Do("show SinglePveMap"));
            Assert.Equal("not clickable mapItem1", Play.Do("click mapItem1"));
            Play.Do("click mapItem0");
            Assert.Contains("titleLab0: Forest Edge", Play.Do("show SinglePveMapInfo"));
            Play.Do("click SinglePveMapInfo_Enter");
            Assert.True(Play.RunUntil(() => Play.Shown("joystick")));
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
            Assert.Equal("clicked mapItem1", Play.Do("click mapItem1"));

            Play.Do("click mapItem0");
            Play.Do("click SinglePveMapInfo_Enter");
            Assert.Contains("Text: Not enough stamina", Play.Do("show CommonBuy"));
            Assert.IsType<NpcSceneState>(App.game.sceneMgr.State);
        }
    }
}
