using Xunit;

namespace Seed.Tests
{
    public class InviteTests : IClassFixture<City>
    {
        // A friend request taken (after the role's own request brings two) is followed by the new friend's invitation
        // to its dungeon: the city's request button lists it, and accepting puts the role in the friend's room. Left,
        // the role's own room for a challenge stage is refused above its level; for the wolves' den it takes Ayla
        // invited, and starts the stage with her. The den's wolf fells the role: revived twice for 2 diamonds each,
        // the third fall, with no revive left, loses the stage.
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

            Play.Do("click InviteFriend_Leave");
            Assert.True(Play.RunUntil(() => Play.Shown("MainCityFunc")));
            Play.Do("click TaskRow(Clone)#3");
            Assert.True(Play.RunUntil(() => TaskMgr.Instance.GetAcceptBranchById(1102) != null));
            Play.Do("click TaskRow(Clone)#2");
            Assert.True(Play.RunUntil(() => Play.Shown("CreateRoom")));
            Play.Do("hold CreateRoom 100 0 0.5");
            Play.Do("click CreateRoom_Invite");
            Assert.True(Play.RunUntil(() => Play.Do("show ObtainTips").Contains("Your level is too low for this stage")));
            for (int i = 0; i < 4; i++)
                Play.Do("hold CreateRoom 100 0 0.5");
            Play.Do("click CreateRoom_Invite");
            Assert.True(Play.RunUntil(() => Play.Do("show InviteFriend").Contains("nameLab: Ayla")));
            Play.Do("click friendRow(Clone)/invite");
            Play.Do("click InviteFriend_Start");
            Assert.True(Play.RunUntil(() => Play.Do("show TeamMembers").Contains("member0/name: Ayla")));
            Assert.Equal(1801, ((PveSceneState)App.game.sceneMgr.State).DuplicateId);

            Assert.True(Play.RunUntil(() => Play.Do("show Revive").Contains("ReviveTimes: Revives left: 2")));
            long diamonds = App.game.localUserData.Diaminds_Blue;
            Play.Do("click Revive_Revive");
            Assert.True(Play.RunUntil(() => App.game.localUserData.Diaminds_Blue == diamonds - 2));
            Assert.True(Play.RunUntil(() => Play.Do("show Revive").Contains("ReviveTimes: Revives left: 1")));
            Play.Do("click Revive_Revive");
            Assert.True(Play.RunUntil(() => Play.Shown("BattleAccounts")));
            Assert.Equal(diamonds - 4, App.game.localUserData.Diaminds_Blue);
        }
    }
}
