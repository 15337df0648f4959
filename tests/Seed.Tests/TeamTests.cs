using Xunit;

namespace Seed.Tests
{
    public class TeamTests : IClassFixture<City>
    {
        // The first stage's rooms, past the chapter's talk the first time.
        static void OpenFirstStage()
        {
            Play.Do("click MainCityFunc_Team");
            Play.RunUntil(() => Play.Shown("CounterpartEnter"));
            Play.Do("wait 1");
            if (Play.Shown("CounterpartTalk"))
            {
                Play.Do("click CounterpartTalk_Finish");
                Play.Do("click TaskTalk_Talk");
                Play.Do("click TaskTalk_Talk");
            }
            Play.Do("click customItem(Clone)");
            Assert.True(Play.RunUntil(() => Play.Do("show TeamRoomList").Contains("Name: Bram")));
        }

        // The team dungeon's first stage lists Ayla's room and Bram's full one; the role creates its own, invites Ayla,
        // who joins, and starts: the stage's wave is fought in its map with Ayla among the members, and the accounts
        // show both roles and the stage's three drops; the gold picked is given (with the first clear's three) and the role
        // is back in the city.
        [Fact]
        public void ARoomIsCreatedJoinedAndItsStageWon()
        {
            OpenFirstStage();
            string list = Play.Do("show TeamRoomList");
            Assert.Contains("roomRow(Clone)/Content/Name: Ayla", list);
            Assert.Contains("roomRow(Clone)/Content/Count: 4/4", list);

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
            Assert.True(Play.RunUntil(() => Play.Shown("CounterpartThroughReward")) || Play.RunUntil(() => Play.Shown("CounterpartThroughReward")));
            string accounts = Play.Do("show CounterpartThroughReward");
            Assert.Contains("role1/roleName: Ayla", accounts);
            Assert.Contains("rewards/leftReward/Num: x200", accounts);
            Assert.Contains("rewards/rightReward/Name: Elixir", accounts);
            Play.Do("click rewards/leftReward");
            Play.Do("click CounterpartThroughReward_get");
            Assert.True(Play.RunUntil(() => Play.Shown("CounterpartReward")));
            Play.Do("click CounterpartReward_close");
            Assert.True(Play.RunUntil(() => Play.Shown("MainCityFunc")));
            Assert.Equal(coin + 400, App.game.localUserData.Coin);
        }

        // A full room can't be entered from the list, and its number typed in is refused with the server's reason.
        [Fact]
        public void AFullRoomIsRefused()
        {
            OpenFirstStage();
            Assert.StartsWith("not clickable", Play.Do("click roomRow(Clone)/Enter#2"));
            Play.Do("click TeamRoomList_input");
            foreach (char digit in "21212")
                Play.Do("click num" + digit);
            Play.Do("click TeamNumberInput_enter");
            Assert.True(Play.RunUntil(() => Play.Do("show ObtainTips").Contains("The room is full")));
            Assert.True(Play.Shown("TeamRoomList"));
            Play.Do("click TeamRoomList_close");
            Play.Do("click CounterpartEnter_close");
        }
    }
}
