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
}
