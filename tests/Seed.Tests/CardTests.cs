using Xunit;

namespace Seed.Tests
{
    public class CardTests : IClassFixture<City>
    {
        // From the city's cards button: the table's three cards leave 13 places; the pick takes a card into the
        // partners and a treat lays one for 100 coin; the archer picked protects in the partner bag's empty slot,
        // and a second partner of the swordsman's kind is refused with the game's own message.
        [Fact]
        public void APickedCardProtectsAndASecondOfAKindIsRefused()
        {
            Play.Do("click MainCityFunc_Cards");
            Assert.True(Play.RunUntil(() => Play.Shown("Card")));
            Assert.Contains("Camera/Panel/free: 13", Play.Do("show Card"));
            Play.Do("click Card_Extract");
            Assert.True(Play.RunUntil(() => Play.Do("show Card").Contains("free: 14")));
            long coin = App.game.localUserData.Coin;
            Play.Do("click treat1");
            Assert.True(Play.RunUntil(() => Play.Do("show Card").Contains("free: 13")));
            Assert.Equal(coin - 100, App.game.localUserData.Coin);

            Play.Do("click Card_Partner");
            Assert.True(Play.RunUntil(() => Play.Shown("ProtectPartner")));
            Assert.DoesNotContain("Archer", Play.Do("show ProtectPartner"));
            Play.Do("click slot1");
            Assert.True(Play.RunUntil(() => Play.Shown("PartnerBag")));
            Play.Do("click page_0/item_1");
            Assert.True(Play.RunUntil(() => Play.Do("show ProtectPartner").Contains("slot0/nameLab: Archer")));
            Assert.Contains("slot1/nameLab: Swordsman", Play.Do("show ProtectPartner"));

            Play.Do("click slot1");
            Assert.True(Play.RunUntil(() => Play.Shown("PartnerBag")));
            Play.Do("click page_0/item_0");
            Assert.True(Play.RunUntil(() => Play.Shown("CommonDialog")));
            Assert.Contains("A partner of this kind protects you already", Play.Do("show CommonDialog"));
        }
    }

    public class CardUpgradeTests : IClassFixture<City>
    {
        // Two cards picked make four partners. The swordsman protecting in the first slot levels up on the healer and the
        // archer fed (300 exp: level 4), flies up on the knight fed (its Exp full: it is a knight), and a second fly-up with
        // no partner left to pick is refused.
        [Fact]
        public void APartnerLevelsUpAndFliesUpOnThePartnersFed()
        {
            Play.Do("click MainCityFunc_Cards");
            Assert.True(Play.RunUntil(() => Play.Shown("Card")));
            Play.Do("click Card_Extract");
            Assert.True(Play.RunUntil(() => Play.Do("show Card").Contains("free: 14")));
            Play.Do("click Card_Extract");
            Assert.True(Play.RunUntil(() => Play.Do("show Card").Contains("free: 15")));
            Play.Do("click Card_Partner");
            Assert.True(Play.RunUntil(() => Play.Shown("ProtectPartner")));

            Play.Do("click slot0/levelUp");
            Assert.True(Play.RunUntil(() => Play.Shown("Swallow") && Play.Do("show Swallow").Contains("CurPartnerItem/lvlLab: 1")));
            Play.Do("click cards/CopyItem(Clone)");
            Play.Do("click cards/CopyItem(Clone)#3");
            Assert.Contains("AfterPartnerItem/lvlLab: 4", Play.Do("show Swallow"));
            Play.Do("click Swallow_Sure");
            Assert.True(Play.RunUntil(() => Play.Do("show Swallow").Contains("CurPartnerItem/lvlLab: 4")));
            Assert.Contains("PropObj/attLab: 32", Play.Do("show Swallow"));
            Play.Do("click Swallow_Close");

            Play.Do("click slot0/flyUp");
            Assert.True(Play.RunUntil(() => Play.Shown("FlyUp") && Play.Do("show FlyUp").Contains("CurPartnerItem/lvlLab: 4")));
            Assert.Contains("cards/CopyItem(Clone)/nameLab: Knight", Play.Do("show FlyUp"));
            Play.Do("click cards/CopyItem(Clone)");
            Assert.Contains("PropObj/expLab: 100/100", Play.Do("show FlyUp"));
            Play.Do("click FlyUp_Sure");
            Assert.True(Play.RunUntil(() => Play.Do("show FlyUp").Contains("CurPartnerItem/valueLab: 90\nCurPartnerItem/nameLab: Knight")));
            Play.Do("click FlyUp_Sure");
            Assert.Contains("Not enough materials", Play.Do("show ObtainTips"));
        }
    }
}
