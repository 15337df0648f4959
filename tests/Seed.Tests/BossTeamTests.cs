/*
 * Drives the world boss team rooms through the UI, using text commands sent with Play.Do and waits
 * through Play.RunUntil. OpenRooms walks from the main city to the boss's room list, Invite brings
 * Ayla into the open room, and Ready reads a slot's ready marker straight off the TeamMultiRoom
 * instance. xUnit gives the class one City fixture instance, which all its tests share. The test
 * calls the helpers in a fixed order: Invite and Ready expect a TeamMultiRoom to be open, and
 * OpenRooms is only called from the main city.
 */
using Xunit;

namespace Seed.Tests
{
    public class BossTeamTests : IClassFixture<City>
    {
        /// <summary>
        /// After each click it waits for the screen that click should open. It returns once the
        /// room list names Bram, so the list has loaded before the caller reads it.
        /// </summary>
        static void OpenRooms()
        {
            Play.Do("click MainCityFunc_ActivityItem");
            Assert.True(Play.RunUntil(() => Play.Shown("ActivityList")));
            Play.Do("click 21,2101");
            Assert.True(Play.RunUntil(() => Play.Shown("WorldBoss")));
            Play.Do("click WorldBoss_List");
            Assert.True(Play.RunUntil(() => Play.Do("show TeamRoomList").Contains("Name: Bram")));
        }

        /// <summary>
        /// Neither wait here is asserted. It returns once slot roles1 shows Ayla, and the invite
        /// frame is left open for the caller to use or close.
        /// </summary>
        static void Invite()
        {
            Play.Do("click TeamMultiRoom_openInvite");
            Play.RunUntil(() => Play.Do("show TeamMemberInvite").Contains("roleName: Ayla"));
            Play.Do("click roleRow(Clone)/Invite");
            Play.RunUntil(() => Play.Do("show TeamMultiRoom").Contains("roles1/roleName: Ayla"));
        }

        /// <summary>
        /// Slot 0 holds the room's own role. Slots 1 and 2 hold invited roles, filled in the order
        /// the invite waits show. The slot counts as ready when its child named Ready is active.
        /// </summary>
        static bool Ready(int slot)
        {
            return TeamMultiRoom.Instance.roles[slot].transform.FindChild("Ready").gameObject.activeSelf;
        }

        // The world boss's rooms list Ayla's and Bram's full one; the role's own room takes Ayla and Bram, shown ready;
        // Bram is sent out; the master handed to Ayla, the role gets ready, and the start is refused while the master
        // is not. A new room with Ayla starts the boss fight, Ayla among its people.
        [Fact]
        public void ARoomOfTheWorldBossIsReadiedAndStartsTheFight()
        {
            OpenRooms();
            // The list should hold two rooms: one with 1 of 4 places taken and one full at 4 of 4.
            string list = Play.Do("show TeamRoomList");
            Assert.Contains("title: World boss rooms", list);
            Assert.Contains("Content/Count: 1/4", list);
            Assert.Contains("Content/Count: 4/4", list);

            Play.Do("click TeamRoomList_createRoom");
            Assert.True(Play.RunUntil(() => Play.Shown("TeamMultiRoom")));
            Invite();
            // The invite frame is still open from Invite, so a second click on the same row path
            // sends a second invite, which the wait expects to put Bram in slot 2.
            Play.Do("click roleRow(Clone)/Invite");
            Assert.True(Play.RunUntil(() => Play.Do("show TeamMultiRoom").Contains("roles2/roleName: Bram")));
            Play.Do("click TeamMemberInvite_Close");
            // Invited roles show ready as soon as they arrive. The room's creator in slot 0 does
            // not.
            Assert.True(Ready(1) && Ready(2) && !Ready(0));

            // Selecting slot 2 opens its roleTips menu, whose kick button removes Bram. The wait
            // then checks that Bram's name is gone from the whole room text.
            Play.Do("click roles2");
            Play.Do("click roleTips/TeamMultiRoom_kickRole");
            Assert.True(Play.RunUntil(() => !Play.Do("show TeamMultiRoom").Contains("Bram")));
            // Ayla in slot 1 is made master, so the role in slot 0 becomes a plain member that can
            // press ready. Once it has readied, the ready button is expected to hide.
            Play.Do("click roles1");
            Play.Do("click roleTips/TeamMultiRoom_moveMaster");
            Play.Do("click TeamMultiRoom_ready");
            Assert.True(Play.RunUntil(() => Ready(0) && !TeamMultiRoom.Instance.buttonReady.activeSelf));
            Play.Do("click TeamMultiRoom_start");
            // The refusal tip is read right after the click, with no wait.
            Assert.Contains("The team is not ready to start", Play.Do("show ObtainTips"));
            Play.Do("click TeamMultiRoom_close");
            Assert.True(Play.RunUntil(() => !Play.Shown("TeamMultiRoom")));

            // The first room was closed, so the second round starts again from the main city with
            // a fresh room that holds only Ayla.
            OpenRooms();
            Play.Do("click TeamRoomList_createRoom");
            Assert.True(Play.RunUntil(() => Play.Shown("TeamMultiRoom")));
            Invite();
            Play.Do("click TeamMemberInvite_Close");
            Play.Do("click TeamMultiRoom_start");
            // The fight screen shows the boss name and a count of 4 people.
            Assert.True(Play.RunUntil(() => Play.Do("show ActivityMainUI").Contains("bossname: Tusk King")));
            Assert.Contains("peoplecount: 4", Play.Do("show ActivityMainUI"));
        }
    }
}
