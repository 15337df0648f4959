using Xunit;

namespace Seed.Tests
{
    public class PvpTests : IClassFixture<City>
    {
        // The peak duel from the city's button: a rank reward with none to claim is refused with the code's tip
        // (a match outside the activities' open window is too, but that window is the engine-wide activity logic's,
        // which another class's run may have opened); from the activities the league shows the role ranked among
        // the stand-in's roles and the rank rewards per league; a match is found, the matched role's copy is fought
        // in the arena (its AI on the client, the hits settled by the stand-in) and the cups report shows the cups
        // won; leaving it, the league shows the new score.
        [Fact]
        public void AMatchedRivalIsBeatenForCups()
        {
            Play.Do("click MainCityFunc_Pvp");
            Assert.True(Play.RunUntil(() => Play.Shown("SinglePvp")));
            Play.Do("click SinglePvp_Get_Award");
            Assert.Contains("desc2: No rank reward to claim", Play.Do("show ObtainTips"));
            Play.Do("click SinglePvp_Close");

            Play.Do("click MainCityFunc_OpenActivity");
            Play.Do("click pvp/Attend");
            Assert.True(Play.RunUntil(() => Play.Shown("SinglePvp")));
            string league = Play.Do("show SinglePvp");
            Assert.Contains("curName: Silver league", league);
            Assert.Contains("rankScores0: 1000", league);
            Assert.Contains("NameLab: Ayla", league);
            Play.Do("click SinglePvp_Reward");
            Assert.Contains("leagueRow(Clone)/NameLab: King league", Play.Do("show SinglePvpReward"));
            Play.Do("click SinglePvpReward_close");

            Play.Do("click SinglePvp_Match");
            Assert.Contains("AverageTime: 00:05", Play.Do("show SinglePvpMatch"));
            Assert.True(Play.RunUntil(() => Play.Shown("joystick")));
            Play.Do("click joystick_Auto");
            Assert.True(Play.RunUntil(() => Play.Shown("PVPCupsReport")) || Play.RunUntil(() => Play.Shown("PVPCupsReport")));
            string report = Play.Do("show PVPCupsReport");
            Assert.Contains("TotalCups: Cups:1025", report);
            Assert.Contains("SignLabel: 25", report);
            Assert.Contains("RewardCoin: Denounce:20", report);

            Play.Do("click PVPCupsReport_Ensure");
            Assert.True(Play.RunUntil(() => Play.Shown("SinglePvp") && Play.Shown("MainCityFunc")));
            Assert.Contains("rankScores0: 1025", Play.Do("show SinglePvp"));
            Play.Do("click SinglePvp_Close");
        }
    }
}
