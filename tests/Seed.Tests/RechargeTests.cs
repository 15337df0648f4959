using System;
using Xunit;

namespace Seed.Tests
{
    public class RechargeTests : IClassFixture<City>
    {
        // The packages of s_recharge_info show; choosing one creates the order and pays it at the billing stand-in,
        // which answers unpaid: the screen waits for a pay result that never comes, and no diamond is granted.
        [Fact]
        public void ARechargeGoesToBillingAndIsNotPaid()
        {
            long diamonds = App.game.localUserData.Diaminds_Blue;
            Play.Do("click MainCityFunc_Recharge");
            Assert.True(Play.RunUntil(() => Play.Shown("Recharge")));
            string list = Play.Do("show Recharge");
            Assert.Contains("Name: 60 Diamonds", list);
            Assert.Contains("Name: 300 Diamonds", list);

            Play.Do("click Recharge/Pack(Clone)");
            Assert.Contains("Pay $0.99 for 60 diamonds?", Play.Do("show RechargeBuy"));
            Play.Do("click YuanBaoLiBao1_Confirm");

            Assert.True(Play.RunUntil(() => RechargeFrame.StartConnectTime != 0), "no PAY answer");
            Assert.True(Play.Shown("Connecting"));
            global::Player.Run(2f);
            Assert.Equal(diamonds, App.game.localUserData.Diaminds_Blue);
            Assert.False(Play.Shown("RechargeEffect"));
        }
    }
}
