using Xunit;

namespace Seed.Tests
{
    public class SamsaraTeamTests : IClassFixture<City>
    {
        // The team tower from the events: its stamina bought up to its maximum of 3, a buy past it refused (the diamonds
        // stay); its rooms for the chosen floor; the role's own room takes Ayla, and its start climbs floor 1 with Ayla
        // among the members, cleared for the floor's 200 coin.
        [Fact]
        public void ATeamRoomClimbsItsFloor()
        {
            Play.Do("click MainCityFunc_ActivityItem");
            Assert.True(Play.RunUntil(() => Play.Shown("ActivityList")));
            Play.Do("click 24,2401");
            Assert.True(Play.RunUntil(() => Play.Shown("SamsaraTowerEnter")));
            for (int i = 0; i < 3; i++)
            {
                Play.Do("click SamsaraTowerEnter_buyStrength");
                Play.Do("click TeamStaminaBuy_buy");
            }
            Assert.True(Play.RunUntil(() => Play.Do("show ObtainTips").Contains("Your stamina is full")));
            Assert.Contains("strengthProgress: 3/3", Play.Do("show SamsaraTowerEnter"));
            Assert.Contains("RedDiamondLab: 1460", Play.Do("show MainPlayerInfo"));
            Play.Do("click SamsaraTowerEnter_start");
            Assert.True(Play.RunUntil(() => Play.Do("show TeamRoomList").Contains("Count: 3/3")));

            Play.Do("click TeamRoomList_createRoom");
            Assert.True(Play.RunUntil(() => Play.Shown("TeamRoom")));
            Play.Do("click TeamRoom_openInvite");
            Play.RunUntil(() => Play.Do("show TeamMemberInvite").Contains("roleName: Ayla"));
            Play.Do("click roleRow(Clone)/Invite");
            Assert.True(Play.RunUntil(() => Play.Do("show TeamRoom").Contains("roles1/roleName: Ayla")));
            Play.Do("click TeamMemberInvite_Close");

            Play.Do("click TeamRoom_start");
            Assert.True(Play.RunUntil(() => Play.Do("show BattleName").Contains("Name: Floor 1")));
            Assert.Contains("member0/name: Ayla", Play.Do("show TeamMembers"));
            Play.Do("click joystick_Auto");
            Assert.True(Play.RunUntil(() => Play.Shown("SamsaraTowerReward")) || Play.RunUntil(() => Play.Shown("SamsaraTowerReward")));
            Assert.Contains("samsaraRewardItem(Clone)/Num: x200", Play.Do("show SamsaraTowerReward"));
        }
    }
}
