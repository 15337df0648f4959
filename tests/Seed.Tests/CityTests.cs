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
    }
}
