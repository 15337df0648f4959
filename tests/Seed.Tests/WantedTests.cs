using Xunit;

namespace Seed.Tests
{
    public class WantedTests : IClassFixture<City>
    {
        // The wanted list shows the role's rank, two records and three rivals; Dara's copy is fought in the arena (its
        // AI on the client, the hits settled by the stand-in) and the report shows the rank taken and the reward; back
        // in the city the list opens with the history reward, the new rank and record; a challenge in the cooldown is
        // refused, the cooldown is reset for diamonds; the rank rewards are listed from the table.
        [Fact]
        public void ARivalIsBeatenForHisRankAndRewards()
        {
            Play.Do("click MainCityFunc_Wanted");
            Play.RunUntil(() => Play.Do("show WantedList").Contains("nameLab: Dara"));
            string list = Play.Do("show WantedList");
            Assert.Contains("Statistics_rank: 120th", list);
            Assert.Contains("text: Dara challenged you and lost", list);
            Assert.Contains("rankLab: Rank 115", list);

            long diamonds = App.game.localUserData.Diaminds_Blue;
            Play.Do("click rivalRow(Clone)#3");
            Assert.True(Play.RunUntil(() => Play.Shown("joystick")));
            Play.Do("click joystick_Auto");
            Assert.True(Play.RunUntil(() => Play.Shown("WantedReport")) || Play.RunUntil(() => Play.Shown("WantedReport")));
            string report = Play.Do("show WantedReport");
            Assert.Contains("item1/Rank: Now 115th", report);
            Assert.Contains("item1/prop1: 300", report);
            Assert.Contains("item2/NickName: Dara", report);

            Play.Do("click WantedReport_Ensure");
            Assert.True(Play.RunUntil(() => Play.Shown("WantedRanking")));
            Assert.Contains("uplabel: +5", Play.Do("show WantedRanking"));
            Play.Do("click WantedRanking_Ok");
            list = Play.Do("show WantedList");
            Assert.Contains("Statistics_rank: 115th", list);
            Assert.Contains("text: You beat Dara and rose to 115", list);
            Assert.Equal(diamonds + 10, App.game.localUserData.Diaminds_Blue);

            Play.Do("click rivalRow(Clone)");
            Assert.Contains("Rest a while before the next challenge", Play.Do("show ObtainTips"));
            Play.Do("click WantedList_Purchase");
            Play.Do("click PurchaseDialog_Sure");
            Assert.True(Play.RunUntil(() => App.game.localUserData.Diaminds_Blue == diamonds));
            Assert.Equal(0, WantedListFrame.Instance.cooltime);

            Play.Do("click WantedList_Reward");
            Assert.Contains("groups2/items0/numbLab: 3000", Play.Do("show WantedReward"));
            Play.Do("click WantedReward_Close");
            Play.Do("click WantedList_Back");
        }
    }
}
