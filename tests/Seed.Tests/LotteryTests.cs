using System;
using Xunit;

namespace Seed.Tests
{
    public class LotteryTests : IClassFixture<City>
    {
        // The treasure's free draw of one and a draw of ten (1000 diamonds) show what was drawn, and the bag gains it;
        // then a second draw of ten, with too few diamonds, is refused by the screen with the recharge prompt.
        [Fact]
        public void DrawsOfOneAndTenFillTheBagUntilTheDiamondsRunShort()
        {
            int small = BagMgr.Instance.GetItemNumById(4001), great = BagMgr.Instance.GetItemNumById(4003);
            long diamonds = App.game.localUserData.Diaminds_Blue;
            Play.Do("click MainCityFunc_openTreasure");
            Assert.True(Play.RunUntil(() => Play.Shown("JPTreasure")));
            Assert.Contains("equipTenDiamondLabel: 1000", Play.Do("show JPTreasure"));

            Play.Do("click JPTreasure_EquipOneFreeTreasure");
            Assert.True(Play.RunUntil(() => Play.Shown("JPTreasureEffect") && BagMgr.Instance.GetItemNumById(4001) == small + 1));
            Assert.Equal(1, JPTreasureEffect.Instance.EffectItemsList.Count);
            Assert.Equal("Small Elixir", JPTreasureEffect.Instance.EffectItemsList[0].equipName.text);
            Assert.Equal(diamonds, App.game.localUserData.Diaminds_Blue);
            Play.Do("click JPTreasureEffect_Sure");

            Play.Do("click JPTreasure_EquipTenDiamondTreasure");
            Assert.True(Play.RunUntil(() => BagMgr.Instance.GetItemNumById(4003) == great + 5 && BagMgr.Instance.GetItemNumById(4001) == small + 6));
            Assert.Equal(diamonds - 1000, App.game.localUserData.Diaminds_Blue);
            Play.Do("click JPTreasureEffect_Skip");
            string shown = Play.Do("show JPTreasureEffect");
            Assert.Contains("Grid/Pos10/item_9/equipName: ", shown);
            Assert.Contains("Great Elixir", shown);
            Play.Do("click JPTreasureEffect_Sure");

            Play.Do("click JPTreasure_EquipTenDiamondTreasure");
            Assert.True(Play.RunUntil(() => Play.Shown("CommonBuy")));
            Assert.Contains("Text: Not enough diamonds", Play.Do("show CommonBuy"));
            Assert.Equal(diamonds - 1000, App.game.localUserData.Diaminds_Blue);
        }

        // The lucky cards show their rewards; after the start, a card opened at a place shows the card the stand-in
        // turned up there, and the bag gains it.
        [Fact]
        public void ALuckyCardIsOpened()
        {
            Play.Do("click Menu_luckycard");
            Assert.True(Play.RunUntil(() => Play.Shown("Raffle")));
            Assert.Contains("nameLab: ", Play.Do("show Card1"));
            int items = BagMgr.Instance.GetItemNumById(4001) + BagMgr.Instance.GetItemNumById(4002) + BagMgr.Instance.GetItemNumById(4003);
            Play.Do("click Raffle_start");
            Assert.True(Play.RunUntil(() => !Raffle.Instance.isMoving && !Raffle.Instance.Cards[4].isPositive));
            Play.Do("click Card5");
            Assert.True(Play.RunUntil(() => Raffle.Instance.Cards[4].isPositive));
            Assert.True(Play.RunUntil(() => BagMgr.Instance.GetItemNumById(4001) + BagMgr.Instance.GetItemNumById(4002) + BagMgr.Instance.GetItemNumById(4003) > items));
            Assert.Contains("Elixir", Play.Do("show Card5"));
            Play.Do("click Raffle_close");
        }

        // A purchase from the lucky cat brings the level's coin and a step of its bar; the lucky runner's free pull and
        // its 10-diamond pull win coin, and the third, at 100000 diamonds, is refused with the error table's text.
        [Fact]
        public void TheLuckyCatAndRunnerPlayARound()
        {
            long coin = App.game.localUserData.Coin;
            Play.Do("click MainCityFunc_LuckyCat");
            Assert.True(Play.RunUntil(() => Play.Shown("LuckyCat")));
            Assert.Contains("tipsLab: 1000 coin a purchase", Play.Do("show LuckyCat"));
            Play.Do("click LuckyCat_Money");
            Assert.True(Play.RunUntil(() => App.game.localUserData.Coin == coin + 1000));
            Assert.Contains("expLab: 1 / 2", Play.Do("show LuckyCat"));
            Play.Do("click LuckyCat_Close");

            Play.Do("click Menu_luckyRunner");
            Assert.True(Play.RunUntil(() => Play.Shown("LuckyRunner")));
            Assert.Contains("costNum: Free", Play.Do("show LuckyRunner"));
            coin = App.game.localUserData.Coin;
            Play.Do("click Runner_Pull");
            Assert.True(Play.RunUntil(() => App.game.localUserData.Coin > coin));
            long diamonds = App.game.localUserData.Diaminds_Blue;
            coin = App.game.localUserData.Coin;
            Play.Do("click Runner_Pull");
            Assert.True(Play.RunUntil(() => App.game.localUserData.Coin > coin));
            Assert.Equal(diamonds - 10, App.game.localUserData.Diaminds_Blue);
            Play.Do("click Runner_Pull");
            Assert.True(Play.RunUntil(() => Play.Do("show ObtainTips").Contains("Not enough diamonds for the run")));
            Assert.Equal(diamonds - 10, App.game.localUserData.Diaminds_Blue);
        }
    }
}
