using System;
using Xunit;

namespace Seed.Tests
{
    public class RechargeTests : IClassFixture<City>
    {
        // The packages of s_recharge_info show; choosing one creates the order and pays it at the billing stand-in,
        // which answers unpaid: the screen waits for a pay result that never comes, its wait ends, and no diamond is granted.
        [Fact]
        public void ARechargeGoesToBillingAndIsNotPaid()
        {
            long diamonds = App.game.localUserData.Diaminds_Blue;
            Play.Do("click MainCityFunc_Recharge");
            Assert.True(Play.RunUntil(() => Play.Shown("Recharge")));
            string list = Play.Do("show Recharge");
            Assert.Contains("Name: 60 Diamonds", list);
            Assert.Contains("Name: 300 Diamonds", list);
            Assert.Equal("yuanBaoNum: " + diamonds, Play.Do("show Recharge/yuanBaoNum"));

            Play.Do("click Recharge/Pack(Clone)#2");
            Assert.Contains("Pay $4.99 for 300 diamonds?", Play.Do("show RechargeBuy"));
            Play.Do("click YuanBaoLiBao1_Confirm");

            Assert.True(Play.RunUntil(() => RechargeFrame.StartConnectTime != 0), "no PAY answer");
            Assert.True(Play.Shown("Connecting"));
            Assert.True(Play.RunUntil(() => !Play.Shown("Connecting")));
            Assert.Equal(diamonds, App.game.localUserData.Diaminds_Blue);
            Assert.False(Play.Shown("RechargeEffect"));
            Play.Do("click WinTap_Close");
        }

        // The VIP screen shows the next level's bar and privileges from s_vip_info; the Activity icon counts down to
        // the online award, and opens the recharge event with its two rewards.
        [Fact]
        public void VipLevelsAndTheRechargeEventShow()
        {
            Play.Do("click MainCityInfo_Vipinfo");
            Assert.True(Play.RunUntil(() => Play.Shown("Vip")));
            string vip = Play.Do("show Vip");
            Assert.Contains("prop/expLab: 0/60", vip);
            Assert.Contains("prop/curVipValue: VIP1", vip);
            Assert.Contains("Buy stamina more often", vip);
            Assert.Contains("Sweep dungeons", vip);
            Play.Do("click Vip_After");
            Assert.Contains("Daily gift pack", Play.Do("show Vip"));

            Assert.Matches(@"BottomHint: \[ff2800\]0[0-5]:[0-5][0-9]\[-\]", Play.Do("show Menu_Activity"));
            Play.Do("click Menu_Activity");
            Assert.True(Play.RunUntil(() => Play.Shown("Activity")));
            string activity = Play.Do("show Activity");
            Assert.Contains("titleLab: Recharge 60 diamonds: 300 coin", activity);
            Assert.Contains("titleLab: Recharge 300 diamonds: a Great Elixir", activity);
            Play.Do("click Activity_Close");
        }
    }
}
