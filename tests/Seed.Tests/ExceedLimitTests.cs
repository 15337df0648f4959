using Xunit;

namespace Seed.Tests
{
    public class ExceedLimitTests : IClassFixture<City>
    {
        // The exceed-limit boss from the battle activities: its screen shows the boss and the damage ranking; an
        // attempt is a fight with the boss (its HP bar on the battle screen), which auto battle brings down: the finish
        // shows the damage done and the role's rank, which the ranking then holds; the next attempt waits a minute.
        [Fact]
        public void TheBossIsFoughtForTheRankingAndTheNextAttemptWaits()
        {
            Play.Do("click MainCityFunc_OpenActivity");
            Play.Do("click boss_one/Attend");
            Assert.True(Play.RunUntil(() => Play.Shown("ExceedLimit")));
            string board = Play.Do("show ExceedLimit");
            Assert.Contains("bossName: Stone Giant", board);
            Assert.Contains("times: 3/3", board);

            Play.Do("click ExceedLimit_Go");
            Assert.True(Play.RunUntil(() => Play.Shown("joystick")));
            Assert.Contains("BossHp/count: 1500/1500", Play.Do("show ActivityMainUI"));
            Play.Do("click joystick_Auto");
            Assert.True(Play.RunUntil(() => Play.Shown("ExceedLimitFinish")) || Play.RunUntil(() => Play.Shown("ExceedLimitFinish")));
            Assert.Contains("title: The boss has fallen\nlv: 2", Play.Do("show ExceedLimitFinish"));
            Assert.True(Play.RunUntil(() => ExceedLimitFinish.Instance.canFinish));
            Play.Do("click ExceedLimitFinish_Close");
            Assert.True(Play.RunUntil(() => Play.Shown("MainCityFunc")));

            Play.Do("click MainCityFunc_OpenActivity");
            Play.Do("click boss_one/Attend");
            Assert.True(Play.RunUntil(() => Play.Shown("ExceedLimit")));
            Assert.Contains("useRank: 2\nuseName: " + App.game.localUserData.Nickname + "\nuseHurt: 1500\ntimes: 2/3", Play.Do("show ExceedLimit"));
            Play.Do("click ExceedLimit_Go");
            Assert.Contains("Wait for the next attempt", Play.Do("show ObtainTips"));
        }
    }
}
