using Xunit;

namespace Seed.Tests
{
    public class InviteTests : IClassFixture<City>
    {
        // A friend request taken (after the role's own request brings two) is followed by the new friend's invitation
        // to its dungeon: the city's request button lists it, and accepting puts the role in the friend's room.
        [Fact]
        public void ANewFriendsInvitationIsTaken()
        {
            Play.Do("click MainCityFunc_Friend");
            Play.Do("click tag1");
            Play.Do("type SearchIpt Cato");
            Play.Do("click FriendsKr_GameFSearch");
            Play.RunUntil(() => Play.Do("show agfPanelCol").Contains("Cato"));
            Play.Do("click agfAdd");
            Play.Do("wait 1");
            Play.Do("click FriendsKr_Close");
            Play.Do("click MainCityFunc_Friend");
            Play.RunUntil(() => Play.Do("show gfPanelCol").Contains("Dara"));
            Play.Do("click gfPass");
            Play.Do("wait 1");
            Play.Do("click FriendsKr_Close");

            Play.Do("click MainCityFunc_Request");
            Play.RunUntil(() => Play.Shown("InviteRequest"));
            Assert.Contains("Name: Dara", Play.Do("show InviteRequest"));
            Play.Do("click InviteRequest_Accept");
            Play.RunUntil(() => Play.Shown("InviteFriend"));
            string room = Play.Do("show InviteFriend");
            Assert.Contains("Label_MasterName: Room of Dara", room);
            Assert.Contains("Label_Title: The wolves' den", room);
        }
    }
}
