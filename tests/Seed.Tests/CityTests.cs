using System.Linq;
using UnityEngine;
using Xunit;

namespace Seed.Tests
{
    public class CityTests : IClassFixture<City>
    {
        // The city's joystick held up and to the right moves the role (MainCityFuncFrame's own control, through
        // ActorAction and the move state); letting go stops it where it walked to.
        [Fact]
        public void HoldingTheJoystickMovesTheRole()
        {
            PlayerObject role = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            Vector3 from = role.Position;

            Assert.Equal("held joystick at (30, 40) for 1s", global::Player.Command("hold joystick 30 40 1"));
            Vector3 to = role.Position;
            global::Player.Run(0.5f);

            Assert.True((to - from).magnitude > 2f);
            Assert.True(to.z - from.z > to.x - from.x);
            Assert.True((role.Position - to).magnitude < 0.2f);
        }
    

        // The city's roles from the server: the two others are made as the client makes roles, their names and levels
        // over them (the ActorItem text meshes the player's show reads), and the one the server walks stops where
        // the server's stop puts it.
        [Fact]
        public void OtherRolesShowWithTheirNamesAndWalk()
        {
            PlayerObject rowan = ObjectContainer.GetPlayerObject(9001);
            Assert.Contains("playerName: Rowan\nplayerLevel: Lv.1", Texts(rowan.actorItem));
            Assert.Contains("playerName: Iris", Texts(ObjectContainer.GetPlayerObject(9002).actorItem));
            Assert.True(Play.RunUntil(() => (rowan.Position - new Vector3(3f, 0f, 8f)).magnitude < 0.1f));
        }
    

        // The text meshes over an actor, as the player's show prints them (the pooled items' names are not unique).
        static string Texts(ActorItem item)
        {
            return string.Join("\n", item.GetComponentsInChildren<TextMesh>().Select(text => text.name + ": " + text.text));
        }

        // Walking into the city's portal (s_city_info's portal 6 units east) asks for the other city; the server's
        // answer loads it, with the city's screens and no other roles; its own portal, west, leads back.
        [Fact]
        public void WalkingIntoAPortalEntersTheOtherCity()
        {
            global::Player.Command("hold joystick 40 -28 2");
            Assert.True(Play.RunUntil(() => ((NpcSceneState)App.game.sceneMgr.State).MapId == 2 && Play.Shown("MainCityFunc")));
            Assert.Equal("obsidian_yingdi", App.game.sceneMgr.State.GetSceneName());
            Assert.True(Play.RunUntil(() => ObjectContainer.GetPlayerObject(App.game.localUserData.UserID) != null));
            Assert.Null(ObjectContainer.GetPlayerObject(9001));

            global::Player.Command("hold joystick -40 28 2");
            Assert.True(Play.RunUntil(() => ((NpcSceneState)App.game.sceneMgr.State).MapId == 1 && ObjectContainer.GetPlayerObject(9001) != null));
        }
    }
}

namespace Seed.Tests
{
    public class ServerClockTests : IClassFixture<City>
    {
        // The handshake sets the client's clock from the server's; the server-time check (every 5 s) keeps the
        // server's time and passes while the clocks agree, the thread check's answer turns its checking on; a
        // device whose clock runs more than a minute ahead is told so by the check's own message.
        [Fact]
        public void TheClockFollowsTheServerAndAFastClockIsRefused()
        {
            Play.Do("wait 6");
            long now = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Assert.InRange(MsgActivities.currentTime, now - 7, now);
            Assert.InRange((App.game.timeMgr.DtResult.ToUniversalTime() - new System.DateTime(1970, 1, 1)).TotalSeconds, now - 3, now + 3);
            Assert.True(App.game.safeMgr.threadDetctionMgr.IsCheck);
            Assert.False(Play.Shown("Disconnect"));

            Play.Do("fast 70");
            Assert.True(Play.RunUntil(() => Play.Shown("Disconnect")));
            Assert.Contains("contents: The device's clock runs ahead of the server's", Play.Do("show Disconnect"));
        }
    }
}
