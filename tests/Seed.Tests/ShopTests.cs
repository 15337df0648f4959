/*
 * Checks the shop and the secret shop end to end by sending click and show commands through Play,
 * with both tests sharing one City fixture. Each step reads coin, blue diamonds or bag counts
 * first, then acts through the frames. Results arrive after the click, so the test polls with
 * Play.RunUntil instead of asserting at once. Screens are checked by matching label text in the
 * dump that show returns.
 */
using System;
using Xunit;

namespace Seed.Tests
{
    /// <summary>
    /// Both tests share one City, so balances carry over between them; each step therefore reads
    /// its own baseline instead of assuming fixed amounts.
    /// </summary>
    public class ShopTests : IClassFixture<City>
    {
        // The shop shows the stand-in's goods; one bought through ShopItemBuyConfirm costs its coin and fills the bag.
        // The secret shop's good costs blue diamonds, and the purchase restocks it: the list comes again, shifted.
        [Fact]
        public void GoodsAreBoughtAndTheSecretShopRestocks()
        {
            long coin = App.game.localUserData.Coin;
            int held = BagMgr.Instance.GetItemNumById(4001);
            Play.Do("click MainCityFunc_Shop");
            Assert.True(Play.RunUntil(() => Play.Shown("Shop")));
            string goods = Play.Do("show Shop");
            Assert.Contains("ShopGood1/priceLab: 5000", goods);
            Assert.Contains("ShopGood2/priceLab: 100", goods);
            Assert.Contains("ShopGood3/priceLab: 10", goods);

            Play.Do("click ShopGood2Buy");
            Assert.Contains("itemTotalPriceLabel: 100", Play.Do("show ShopItemBuyConfirm"));
            Play.Do("click shop_itemBuyConfim");
            // Payment settles later, so it is polled: with 1200 coin, the wait ends once coin
            // reaches 1100.
            Assert.True(Play.RunUntil(() => App.game.localUserData.Coin == coin - 100));
            Assert.True(Play.RunUntil(() => BagMgr.Instance.GetItemNumById(4001) == held + 1));
            Assert.False(Play.Shown("ShopItemBuyConfirm"));
            Play.Do("click shop_close");

            long diamonds = App.game.localUserData.Diaminds_Blue;
            // Summed because the secret good may be either item, and one purchase raises the sum
            // by exactly one.
            int items = BagMgr.Instance.GetItemNumById(4001) + BagMgr.Instance.GetItemNumById(4003);
            Play.Do("click MainCityFunc_SecretShop");
            Assert.True(Play.RunUntil(() => Play.Shown("SecretShop")));
            string first = Play.Do("show SecretShop");
            // The 40-diamond good can sit in either slot, so the slot is chosen by where that
            // price appears.
            string cheap = first.Contains("SecretGood1/priceLab: 40") ? "SecretGood1" : "SecretGood2";
            Assert.Contains(cheap + "/priceLab: 40", first);
            Play.Do("click " + cheap + "Buy");
            Assert.True(Play.RunUntil(() => App.game.localUserData.Diaminds_Blue == diamonds - 40));
            Assert.True(Play.RunUntil(() => BagMgr.Instance.GetItemNumById(4001) + BagMgr.Instance.GetItemNumById(4003) == items + 1));
            // The first dump, with only the diamond label updated (500 becomes 460), would match
            // if nothing restocked, so any other difference shows the list changed.
            Assert.True(Play.RunUntil(() => Play.Do("show SecretShop") != first.Replace("diamondText: " + diamonds, "diamondText: " + (diamonds - 40))));
            Play.Do("click SecretShop_Close");
        }

        // Too little coin: the server refuses and the code's message shows; the other label lists its good, whose tip
        // opens; too few diamonds for a secret good: the frame itself refuses with the same message. Nothing is paid.
        [Fact]
        public void TooLittleCoinOrDiamondIsRefused()
        {
            long coin = App.game.localUserData.Coin;
            Play.Do("click MainCityFunc_Shop");
            Assert.True(Play.RunUntil(() => Play.Shown("Shop")));
            Play.Do("click ShopGood1Buy");
            Assert.True(Play.RunUntil(() => Play.Shown("ObtainTips")));
            Assert.Contains("Not enough coin", Play.Do("show ObtainTips"));
            Assert.Equal(coin, App.game.localUserData.Coin);
            Play.Do("click shopTag0");
            // Switching tabs takes effect later, so the test polls until the other list's 300
            // price appears.
            Assert.True(Play.RunUntil(() => Play.Do("show Shop").Contains("ShopGood1/priceLab: 300")));
            Play.Do("click ShopGood1Tips");
            Assert.Contains("itemTip/Name: Great Elixir", Play.Do("show ToolTips"));
            Play.Do("click tooltips_close");
            Play.Do("click shop_close");

            long diamonds = App.game.localUserData.Diaminds_Blue;
            Play.Do("click MainCityFunc_SecretShop");
            Assert.True(Play.RunUntil(() => Play.Shown("SecretShop")));
            string dear = Play.Do("show SecretShop").Contains("SecretGood1/priceLab: 5000") ? "SecretGood1" : "SecretGood2";
            global::Player.Run(1f);
            Play.Do("click " + dear + "Buy");
            // Read without polling, because this refusal is expected at once, without waiting on
            // the server.
            Assert.Contains("Not enough coin", Play.Do("show ObtainTips"));
            // Waits a second so that a late charge would show up before the diamonds are compared.
            global::Player.Run(1f);
            Assert.Equal(diamonds, App.game.localUserData.Diaminds_Blue);
            Play.Do("click SecretShop_Close");
        }
    }
}
