using Xunit;

namespace Seed.Tests
{
    public class WorldBossTests : IClassFixture<City>
    {
        // The world boss from the events list: its page ranks the others' damage; stamina is bought for diamonds; in
        // the boss map courage is bought five times and a sixth refused; the boss (its AI on the client) fells the
        // role, which is revived for diamonds; with auto battle the boss goes down: the role's chests, its rewards and
        // the final ranking show, and leaving returns to the city. The team match is asked for and cancelled; asked
        // again, it is made and enters the boss fight with three other roles.
        [Fact]
        public void TheBossIsFoughtWithCourageAndARevive()
        {
            Play.Do("click MainCityFunc_ActivityItem");
            Assert.True(Play.RunUntil(() => Play.Shown("ActivityList")));
            Play.Do("click 21,2101");
            Assert.True(Play.RunUntil(() => Play.Shown("WorldBoss")));
            string page = Play.Do("show WorldBoss");
            Assert.Contains("copyTodayItem(Clone)/roleName: Ayla", page);
            Assert.Contains("staminaNum: 30", page);
            Play.Do("fast 1810");
            Play.Do("click WorldBoss_Match");
            Assert.Contains("desc2: The boss has gone for today", Play.Do("show ObtainTips"));

            long diamonds = App.game.localUserData.Diaminds_Blue;
            Play.Do("click WorldBoss_BuyStamina");
            Play.Do("click WorldBossStamina_Buy");
            Assert.True(Play.RunUntil(() => Play.Do("show WorldBoss").Contains("staminaNum: 60")));
            Assert.Equal(diamonds - 50, App.game.localUserData.Diaminds_Blue);

            Play.Do("click WorldBoss_Enter");
            Assert.True(Play.RunUntil(() => Play.Do("show ActivityMainUI").Contains("bossname: Tusk King")));
            for (int i = 0; i < 6; i++)
            {
                Play.Do("click ActivityMainUI_UpCourage");
                Play.Do("click UpCourage_Sure");
            }
            Assert.Contains("Your courage is at its height", Play.Do("show ObtainTips"));
            Assert.Equal(5, ActivityMainUIFrame.Instance.upCourage);

            Assert.True(Play.RunUntil(() => Play.Shown("BossRevive")));
            Play.Do("click BossRevive_Diamond");
            Assert.True(Play.RunUntil(() => !Play.Shown("BossRevive")));
            Assert.Equal(diamonds - 50 - 5 * 20 - 10, App.game.localUserData.Diaminds_Blue);

            Play.Do("click joystick_Auto");
            Assert.True(Play.RunUntil(() => Play.Shown("WorldBossFinish")) || Play.RunUntil(() => Play.Shown("WorldBossFinish")) || Play.RunUntil(() => Play.Shown("WorldBossFinish")));
            Assert.Contains("desc: You dealt", Play.Do("show BossBattle"));
            Assert.Contains("myName: " + App.game.localUserData.Nickname, Play.Do("show WorldBossFinish"));
            Assert.True(BagMgr.Instance.GetItemNumById(22011) > 0);
            Play.Do("click WorldBossFinish_Leave");
            Assert.True(Play.RunUntil(() => Play.Shown("MainCityFunc")));

            Play.Do("click MainCityFunc_ActivityItem");
            Play.Do("click 21,2101");
            Assert.True(Play.RunUntil(() => Play.Shown("WorldBoss")));
            Play.Do("click WorldBoss_Match");
            Assert.True(Play.RunUntil(() => WorldBossFrame.Instance.isMatch));
            Play.Do("click WorldBoss_MatchCancel");
            Assert.True(Play.RunUntil(() => !WorldBossFrame.Instance.isMatch));
            Play.Do("click WorldBoss_Match");
            Assert.True(Play.RunUntil(() => Play.Do("show ActivityMainUI").Contains("peoplecount: 6")));
        }
    }
}
