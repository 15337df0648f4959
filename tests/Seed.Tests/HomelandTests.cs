using Xunit;

namespace Seed.Tests
{
    public class HomelandTests : IClassFixture<City>
    {
        readonly City city;

        public HomelandTests(City city)
        {
            this.city = city;
        }

        void OpenHome()
        {
            Play.Do("click Menu_homeland");
            Play.RunUntil(() => Play.Do("show Homeland").Contains("userName: " + city.RoleName));
        }

        // The role's home; a friend's (Ayla's, of the two listed) visited, a line written on her board; her home
        // occupied with three pets, the fight played out to the role's win; back home, three other pets guard it,
        // and the full chest gives 200 gold. With no field chosen the seed buy panel is hidden. An empty field has no seed
        // to plant; a mint seed bought is planted, not ripe yet, still there on the next visit, and once ripe (4 s)
        // harvested for two mint.
        [Fact]
        public void HomesAreVisitedWrittenOccupiedGuardedAndInteractedWith()
        {
            OpenHome();
            Assert.StartsWith("no object", Play.Do("click Homeland_SeedBuy"));
            Play.Do("click Homeland_showfriend");
            Play.RunUntil(() => Play.Do("show Homeland").Contains("rolename: Bram"));
            Play.Do("click friendRow(Clone)");
            Play.RunUntil(() => Play.Do("show Homeland").Contains("userName: Ayla"));

            Play.Do("click Homeland_tip");
            Play.Do("click homelandmessage_tag2");
            Play.RunUntil(() => Play.Do("show HomelandMessageBoard").Contains("What a fine garden!"));
            Play.Do("type messageInput Lovely roses here");
            Play.Do("click homelandmessage_commit");
            Play.RunUntil(() => Play.Do("show HomelandMessageBoard").Contains("popularityLabel: 2"));
            Assert.Contains("messageContext: Lovely roses here", Play.Do("show HomelandMessageBoard"));
            Play.Do("click homemessageboard_close");

            Play.Do("click Homeland_occupation");
            Play.RunUntil(() => Play.Do("show HomelandOccupation").Contains("enemyPet3/petCombat: 100"));
            Play.Do("click petRow(Clone)");
            Play.Do("click petRow(Clone)#2");
            Play.Do("click petRow(Clone)#3");
            Assert.Contains("petCombat: 1350", Play.Do("show HomelandOccupation"));
            Play.Do("click HomelandOccupation_fightstart");
            Assert.True(Play.RunUntil(() => Play.Do("show HomelandFight").Contains("winner: " + city.RoleName)));
            Play.Do("click HomelandFight_Close");

            Play.Do("click Homeland_myhome");
            Play.RunUntil(() => Play.Do("show Homeland").Contains("userName: " + city.RoleName));
            Play.Do("click Homeland_guard");
            Play.RunUntil(() => Play.Do("show HomelandGuard").Contains("petCombat: 250"));
            Play.Do("click petRow(Clone)");
            Play.Do("click petRow(Clone)#2");
            Play.Do("click petRow(Clone)#3");
            Play.Do("click HomelandGuard_startguard");
            Play.Do("click SelectDialog_Choice2");
            Play.Do("click Homeland_guard");
            Assert.True(Play.RunUntil(() => Play.Do("show HomelandGuard").Contains("guardTime: 59:")));
            Play.Do("click HomelandGuard_close");

            Play.Do("click Homeland_chest");
            Assert.True(Play.RunUntil(() => Play.Do("show MainPlayerInfo").Contains("MoneyLab: 1200")));

            Play.Do("click op1");
            Assert.True(Play.RunUntil(() => Play.Do("show ObtainTips").Contains("No seed to plant")));
            Play.Do("click Homeland_shop");
            Play.Do("click ShopGood2Buy");
            Play.Do("click shop_itemBuyConfim");
            Assert.True(Play.RunUntil(() => BagMgr.Instance.GetItemNumById(22002) == 1));
            Play.Do("click shop_close");
            Play.Do("click Homeland_bag");
            Play.Do("click item_0");
            Play.Do("click Bag_Sell");
            Play.Do("click land1");
            Play.Do("click op1");
            Assert.True(Play.RunUntil(() => Play.Do("show ObtainTips").Contains("The field is not ripe yet")));
            Play.Do("click Homeland_close");
            OpenHome();
            Assert.Equal(22002, HomelandFrame.Instance.landinfolist[1].seedid);
            Assert.True(Play.RunUntil(() => HomelandFrame.Instance.landinfolist[1].isMature()));
            Play.Do("click op1");
            Assert.True(Play.RunUntil(() => BagMgr.Instance.GetItemNumById(22022) == 2));
            Play.Do("click Homeland_close");
        }

        // The two friends to interact with: placating Ayla counts down and shows in the news. Refused: an empty line
        // for the board, an interaction with Bram, who is not online, and, once the day's mind is spent, one more.
        [Fact]
        public void FriendsAreInteractedWithUntilTheMindIsSpent()
        {
            OpenHome();
            Play.Do("click Homeland_tip");
            Play.Do("click homelandmessage_tag2");
            Play.Do("click homelandmessage_commit");
            Assert.Contains("Write something first", Play.Do("show ObtainTips"));
            Play.Do("click homemessageboard_close");

            Play.Do("click Homeland_molest");
            Play.RunUntil(() => Play.Do("show HomelandMolest").Contains("rolename: Bram"));
            Play.Do("click HomelandMolest_placate");
            Assert.True(Play.RunUntil(() => Play.Do("show HomelandMolest").Contains("placateLabel: 2/3")));
            Assert.Contains("messageLabel: " + city.RoleName, Play.Do("show HomelandMolest"));
            Play.Do("click enemyRow(Clone)#2");
            Play.Do("click HomelandMolest_placate");
            Assert.True(Play.RunUntil(() => Play.Do("show ObtainTips").Contains("That role is not online")));
            Play.Do("click enemyRow(Clone)");
            Play.Do("click HomelandMolest_squeeze");
            Play.RunUntil(() => Play.Do("show HomelandMolest").Contains("squeezeLabel: 2/3"));
            Play.Do("click HomelandMolest_tease");
            Assert.True(Play.RunUntil(() => Play.Do("show ObtainTips").Contains("Not enough mind")));
            Play.Do("click HomelandMolest_close");
            Play.Do("click Homeland_close");
        }
    }
}

