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
            Assert.Contains("playerName: Rowan\nplayerLevel: Lv.1", Play.Do("show ActorItem#2"));
            Assert.Contains("playerName: Iris", Play.Do("show ActorItem#3"));
            PlayerObject rowan = ObjectContainer.GetPlayerObject(1);
            Assert.True(Play.RunUntil(() => (rowan.Position - new Vector3(3f, 0f, 8f)).magnitude < 0.1f));
        }
    }
}
