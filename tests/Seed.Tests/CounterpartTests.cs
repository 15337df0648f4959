using Xunit;

namespace Seed.Tests
{
    public class CounterpartTests : IClassFixture<City>
    {
        // The city's team button opens the counterpart dungeons: the chapter's talk (the first time only), the first
        // chapter with its three stages, the second locked till level 5, three entries today; the first chapter's
        // reward can't be claimed before it is cleared.
        // Matching its first stage fights it to the end: its three reward cards show with the role, the left one
        // (200 coin) is taken, and the first clear gives all three again. Back in the city the chapter counts the
        // stage passed and two entries are left, with no talk.
        [Fact]
        public void AStageIsMatchedFoughtAndRewarded()
        {
            Play.Do("click MainCityFunc_Team");
            Assert.True(Play.RunUntil(() => Play.Shown("CounterpartTalk")));
            Play.Do("click CounterpartTalk_Finish");
            Assert.Contains("TalkVal: Wolves have taken the hollow", Play.Do("show TaskTalk"));
            Play.Do("click TaskTalk_Talk");
            Play.Do("click TaskTalk_Talk");
            string chapters = Play.Do("show CounterpartEnter");
            Assert.Contains("titleName: The Hollow\ngrid/titleItem(Clone)/titleProgress: 0/3", chapters);
            Assert.Contains("titleLevel: Opens at level 5", chapters);
            Assert.Contains("customItem(Clone)/titleName: Hollow Heart", chapters);
            Assert.Contains("remainTimes: 3", chapters);
            Play.Do("click titleItem(Clone)/rewardObj");
            Assert.Contains("tips: Clear the chapter to claim it", Play.Do("show CounterpartReward"));
            Play.Do("click CounterpartReward_close");

            long coin = App.game.localUserData.Coin;
            Play.Do("click CounterpartEnter_match");
            Assert.True(Play.RunUntil(() => Play.Shown("joystick")));
            Play.Do("click joystick_Auto");
            Assert.True(Play.RunUntil(() => Play.Shown("CounterpartThroughReward")) || Play.RunUntil(() => Play.Shown("CounterpartThroughReward")));
            string cards = Play.Do("show CounterpartThroughReward");
            Assert.Contains("rewards/leftReward/Num: x200", cards);
            Assert.Contains("rewards/rightReward/Name: Elixir", cards);
            Assert.Contains("role0/combatNum: 750", cards);
            Play.Do("click rewards/leftReward");
            Play.Do("click CounterpartThroughReward_get");
            Assert.True(Play.RunUntil(() => Play.Shown("CounterpartReward")));
            Assert.Contains("tips: Your reward", Play.Do("show CounterpartReward"));
            Play.Do("click CounterpartReward_close");
            Assert.True(Play.RunUntil(() => Play.Shown("MainCityFunc")));
            Assert.Equal(coin + 400, App.game.localUserData.Coin);

            Play.Do("click MainCityFunc_Team");
            Assert.True(Play.RunUntil(() => Play.Shown("CounterpartEnter")));
            chapters = Play.Do("show CounterpartEnter");
            Assert.False(Play.Shown("CounterpartTalk"));
            Assert.Contains("titleProgress: 1/3", chapters);
            Assert.Contains("remainTimes: 2", chapters);
            Play.Do("click CounterpartEnter_close");
        }
    }
}
