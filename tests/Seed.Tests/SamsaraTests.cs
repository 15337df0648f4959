using Xunit;

namespace Seed.Tests
{
    public class SamsaraTests : IClassFixture<City>
    {
        // The samsara tower from the events: a climb from floor 1 (its monsters after the floor's delay, auto battle
        // clears them for the floor's 200 coin), on to floor 2 in the same map (300 coin), then out; the tower then
        // shows floor 2 reached and the ranking holds the role there; the role's one tower stamina is spent, so the
        // next climb is refused, until a point is bought for diamonds at the price the prompt names.
        [Fact]
        public void FloorsAreClimbedForTheirRewardsAndRankedUntilTheStaminaIsSpent()
        {
            Play.Do("click MainCityFunc_ActivityItem");
            Play.Do("click 23,2301");
            Assert.True(Play.RunUntil(() => Play.Shown("SamsaraTowerEnter")));
            Assert.Contains("currentFloor: -\nselectFloor: 1\nstrengthProgress: 1/3", Play.Do("show SamsaraTowerEnter"));

            Play.Do("click SamsaraTowerEnter_start");
            Assert.True(Play.RunUntil(() => Play.Shown("joystick")));
            Assert.True(Play.RunUntil(() => Play.Do("show BattleName").Contains("Name: Floor 1")));
            Play.Do("click joystick_Auto");
            Assert.True(Play.RunUntil(() => Play.Shown("SamsaraTowerReward")) || Play.RunUntil(() => Play.Shown("SamsaraTowerReward")));
            Assert.Contains("samsaraRewardItem(Clone)/Num: x200", Play.Do("show SamsaraTowerReward"));

            Play.Do("click SamsaraTowerReward_Next");
            Assert.True(Play.RunUntil(() => Play.Do("show BattleName").Contains("Name: Floor 2")));
            Assert.True(Play.RunUntil(() => Play.Shown("SamsaraTowerReward")) || Play.RunUntil(() => Play.Shown("SamsaraTowerReward")));
            Assert.Contains("samsaraRewardItem(Clone)/Num: x300", Play.Do("show SamsaraTowerReward"));
            Play.Do("click SamsaraTowerReward_Leave");
            Play.Do("click SamsaraTowerTips_Leave");
            Assert.True(Play.RunUntil(() => Play.Shown("MainCityFunc")));

            Play.Do("click MainCityFunc_ActivityItem");
            Play.Do("click 23,2301");
            Assert.True(Play.RunUntil(() => Play.Shown("SamsaraTowerEnter")));
            Assert.Contains("currentFloor: 2\nselectFloor: 1\nstrengthProgress: 0/3", Play.Do("show SamsaraTowerEnter"));
            Play.Do("click SamsaraTowerEnter_rankList");
            Assert.Contains("totalSelfItem/rankName: " + App.game.localUserData.Nickname + "\ntotalSelfItem/rankFloor: 2", Play.Do("show SamsaraTowerRank"));
            Play.Do("click SamsaraTowerRank_close");
            Play.Do("click SamsaraTowerEnter_start");
            Assert.Contains("No tower stamina left", Play.Do("show ObtainTips"));

            Play.Do("click SamsaraTowerEnter_buyStrength");
            Assert.Contains("describeLabel: Buy a point of stamina for 20 diamonds?", Play.Do("show TeamStaminaBuy"));
            Play.Do("click TeamStaminaBuy_buy");
            Assert.True(Play.RunUntil(() => Play.Do("show SamsaraTowerEnter").Contains("strengthProgress: 1/3")));
        }
    }
}
