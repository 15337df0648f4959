using Xunit;

namespace Seed.Tests
{
    public class TeamEventTests : IClassFixture<City>
    {
        // The events list's trial opens its rooms (Ayla's, Bram's full one, which is refused by its number); the role
        // creates a room, invites Ayla, who joins, and starts: the trial's stage is fought with Ayla among the members,
        // and the accounts show the trial's drops, which are given; the entry it used is bought back.
        [Fact]
        public void ATrialRoomIsCreatedAndItsStageWon()
        {
            Play.Do("click MainCityFunc_ActivityItem");
            Assert.True(Play.RunUntil(() => Play.Shown("ActivityList")));
            Play.Do("click 26,2601");
            Assert.True(Play.RunUntil(() => Play.Do("show TeamRoomList").Contains("Name: Bram")));
            string list = Play.Do("show TeamRoomList");
            Assert.Contains("title: Shadow trial", list);
            Assert.Contains("roomRow(Clone)/Content/Count: 4/4", list);
            Play.Do("click TeamRoomList_input");
            foreach (char digit in "2602")
                Play.Do("click num" + digit);
            Play.Do("click TeamNumberInput_enter");
            Assert.True(Play.RunUntil(() => Play.Do("show ObtainTips").Contains("The room is full")));

            Play.Do("click TeamRoomList_createRoom");
            Assert.True(Play.RunUntil(() => Play.Shown("TeamRoom")));
            Play.Do("click TeamRoom_openInvite");
            Play.RunUntil(() => Play.Do("show TeamMemberInvite").Contains("roleName: Ayla"));
            Play.Do("click roleRow(Clone)/Invite");
            Assert.True(Play.RunUntil(() => Play.Do("show TeamRoom").Contains("roles1/roleName: Ayla")));
            Play.Do("click TeamMemberInvite_Close");

            long coin = App.game.localUserData.Coin;
            Play.Do("click TeamRoom_start");
            Assert.True(Play.RunUntil(() => Play.Shown("joystick")));
            Assert.Contains("member0/name: Ayla", Play.Do("show TeamMembers"));
            Play.Do("click joystick_Auto");
            Assert.True(Play.RunUntil(() => Play.Shown("BattleAccounts")) || Play.RunUntil(() => Play.Shown("BattleAccounts")));
            Assert.True(Play.RunUntil(() => Play.Do("show BattleAccounts").Contains("gift1/nameLab: Small Elixir")));
            Assert.Contains("gift0/numbLab: x300", Play.Do("show BattleAccounts"));
            Assert.Equal(coin + 300, App.game.localUserData.Coin);
            Play.Do("click BattleAccounts_Ensure");
            Assert.True(Play.RunUntil(() => Play.Shown("MainCityFunc")));

            // The entry used is bought back for diamonds.
            Play.Do("click MainCityFunc_ActivityItem");
            Assert.True(Play.RunUntil(() => Play.Shown("ActivityList")));
            Play.Do("click 26,2601");
            Assert.True(Play.RunUntil(() => Play.Do("show TeamCustomList").Contains("remainTimes: 2")));
            Play.Do("click TeamCustomList_Buy");
            Assert.True(Play.RunUntil(() => Play.Do("show TeamCustomList").Contains("remainTimes: 3")));
        }
    }
}
