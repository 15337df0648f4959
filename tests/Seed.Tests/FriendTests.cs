using Xunit;

namespace Seed.Tests
{
    public class FriendTests : IClassFixture<City>
    {
        // The friend screen lists the role's two friends; a role found by name is asked, the two requests that come
        // back show on reopening: one is accepted (three friends), the other refused; a friend removed from its
        // menu is gone when the screen opens again.
        [Fact]
        public void FriendsAreListedAskedAcceptedRefusedAndRemoved()
        {
            Play.Do("click MainCityFunc_Friend");
            Play.RunUntil(() => Play.Do("show gfPanelCol").Contains("Bram"));
            Assert.Contains("nameLab: Ayla", Play.Do("show gfPanelCol"));
            Assert.Contains("2/21", Play.Do("show selfFriendNumbLab0"));

            Play.Do("click tag1");
            Play.Do("type SearchIpt Cato");
            Play.Do("click FriendsKr_GameFSearch");
            Play.RunUntil(() => Play.Do("show agfPanelCol").Contains("Cato"));
            Play.Do("click agfAdd");
            Play.RunUntil(() => Play.Do("show ObtainTips").Contains("Friend request sent"));
            Play.Do("click FriendsKr_Close");

            Play.Do("click MainCityFunc_Friend");
            Play.RunUntil(() => Play.Do("show gfPanelCol").Contains("Edda"));
            Play.Do("click gfPass");
            Play.RunUntil(() => Play.Do("show selfFriendNumbLab0").Contains("3/21"));
            Play.Do("click gfRefuse");
            Play.RunUntil(() => !Play.Do("show gfPanelCol").Contains("Edda"));
            Play.Do("click FriendsKr_Close");

            Play.Do("click MainCityFunc_Friend");
            Play.RunUntil(() => Play.Do("show gfPanelCol").Contains("Dara"));
            Assert.DoesNotContain("Edda", Play.Do("show gfPanelCol"));
            Play.Do("click gfHead");
            Assert.Contains("Delete friend", Play.Do("show label1"));
            Play.Do("click FriendMenu_Friend");
            Play.RunUntil(() => !Play.Shown("FriendsKr"));
            Play.Do("click MainCityFunc_Friend");
            Play.RunUntil(() => Play.Do("show gfPanelCol").Contains("Dara"));
            Assert.DoesNotContain("Ayla", Play.Do("show gfPanelCol"));
            Assert.Contains("2/21", Play.Do("show selfFriendNumbLab0"));
            Play.Do("click FriendsKr_Close");
        }

        // The roles nearby (the city's Rowan and Iris) are asked, each leaving the list when its request is sent; a
        // name the code takes for no name shows its message and is not sent; an unknown name finds no one where a
        // known one is listed (in a row cloned from the template, which stays hidden).
        [Fact]
        public void ABadNameIsRefusedAndAnUnknownOneFindsNoOne()
        {
            Play.Do("click MainCityFunc_Friend");
            Play.Do("click tag1");
            Assert.True(Play.RunUntil(() => Play.Do("show agfPanelCol").Contains("nameLab: Iris")));
            Play.Do("click agfAdd");
            Assert.True(Play.RunUntil(() => !Play.Do("show agfPanelCol").Contains("Rowan")));
            Play.Do("click agfAdd");
            Assert.True(Play.RunUntil(() => !Play.Do("show agfPanelCol").Contains("Iris")));
            Play.Do("type SearchIpt Cato!");
            Play.Do("click FriendsKr_GameFSearch");
            Assert.Contains("That is not a valid name", Play.Do("show ObtainTips"));

            Play.Do("type SearchIpt Bram");
            Play.Do("click FriendsKr_GameFSearch");
            Play.RunUntil(() => Play.Do("show agfPanelCol").Contains("Bram"));
            Assert.Equal("", Play.Do("show agfCopyItem"));
            Play.Do("type SearchIpt Zed");
            Play.Do("click FriendsKr_GameFSearch");
            Play.Do("wait 1");
            Assert.DoesNotContain("nameLab", Play.Do("show agfPanelCol"));
            Play.Do("click FriendsKr_Close");
        }
    }
}
