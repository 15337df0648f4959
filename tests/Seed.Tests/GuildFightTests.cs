using Xunit;

namespace Seed.Tests
{
    public class GuildFightTests : IClassFixture<City>
    {
        readonly City city;

        public GuildFightTests(City city)
        {
            this.city = city;
        }

        // The guild challenge's fight against the one-star copy of Ironwood's Cato, won with auto battle: the report
        // shows the win and its reward, and its button leaves for the city. Then, signed up for the battle of a
        // hundred and called into its fight, the role stands still until the caller's copy fells it: with no revive
        // left GuildOnlineRecover shows, and its button leaves for the city.
        [Fact]
        public void GuildFightsAreFoughtAndLeft()
        {
            Play.Do("click MainCityFunc_Guild");
            Play.RunUntil(() => Play.Shown("Guild"));
            Play.Do("type createInput " + city.RoleName);
            Play.Do("click Guild_Create");
            Play.RunUntil(() => Play.Shown("MyGuild"));
            Play.Do("click MyGuild_Contribution");
            Play.Do("click goldContribute");
            Play.Do("click MyGUIldContribute_Close");
            Play.Do("click tab4");
            Play.RunUntil(() => Play.Do("show activityList").Contains("Battle of a hundred"));
            Play.Do("click pick");
            Play.Do("click MyGuild_ActivityEnter");
            Play.RunUntil(() => Play.Do("show GuildBattle").Contains("Name: Cato"));
            Play.Do("click fighter(Clone)");
            Play.Do("click star1");
            Assert.True(Play.RunUntil(() => Play.Shown("joystick")));
            Play.Do("click joystick_Auto");
            Assert.True(Play.RunUntil(() => Play.Shown("GuildBattleReport")) || Play.RunUntil(() => Play.Shown("GuildBattleReport")));
            Assert.True(GuildBattleReport.Instance.Trans_Win.activeSelf);
            Assert.Contains("item0/Num: 500", Play.Do("show GuildBattleReport"));
            global::Player.Run(1f);
            Play.Do("click GuildBattleReport_Ensure");
            Assert.True(Play.RunUntil(() => App.game.sceneMgr.State is NpcSceneState && Play.Shown("MainCityFunc")));
            Play.Do("click GuildBattle_Close");

            Play.Do("click MainCityFunc_Guild");
            Play.RunUntil(() => Play.Shown("MyGuild"));
            Play.Do("click tab4");
            Play.Do("click pick#2");
            Play.Do("click MyGuild_ActivityEnter");
            Play.Do("click MyGuild_ActivityPunchUpApply");
            Play.RunUntil(() => Play.Do("show enterButtonLab").Contains("Enter"));
            Play.Do("click MyGuild_ActivityEnter");
            Assert.True(Play.RunUntil(() => App.game.sceneMgr.State is GOBattleSceneState && Play.Shown("joystick")));
            Assert.True(Play.RunUntil(() => Play.Shown("GuildOnlineRecover")) || Play.RunUntil(() => Play.Shown("GuildOnlineRecover")));
            Play.Do("click GuildOnlineRecover_Leave");
            Assert.True(Play.RunUntil(() => App.game.sceneMgr.State is NpcSceneState && Play.Shown("MainCityFunc")));
        }
    }
}
