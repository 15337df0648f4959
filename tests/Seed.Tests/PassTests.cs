using Xunit;

namespace Seed.Tests
{
    public class PassTests : IClassFixture<City>
    {
        // The trial gate from the battle activities: the first stage's rival is fought in the arena after the
        // countdown (the rival's AI on the client, the hits settled by the stand-in) and its win screen shows, closed
        // once its close button shows; back on the gate, the box after it gives 500 coin, and the pass shop sells for
        // the won trial points: one good bought, one too dear refused; a new stock for 30 points brings other goods, a
        // second one for 60 is refused.
        [Fact]
        public void AStageIsWonAndItsPointsBuyInThePassShop()
        {
            Play.Do("click MainCityFunc_OpenActivity");
            Play.Do("click pass/Attend");
            Assert.True(Play.RunUntil(() => Play.Shown("Pass")));
            Play.Do("click pass0");
            Assert.Contains("passInfo/enemyPlayer/nameLab: Rowan", Play.Do("show Pass"));
            Play.Do("click Pass_Attack");
            Assert.True(Play.RunUntil(() => Play.Shown("joystick")));
            Play.Do("click joystick_Auto");
            Assert.True(Play.RunUntil(() => Play.Shown("PassWin")) || Play.RunUntil(() => Play.Shown("PassWin")));

            Play.Do("wait 2");
            Play.Do("click PassWin_Close");
            Assert.True(Play.RunUntil(() => Play.Shown("Pass")));
            long coin = App.game.localUserData.Coin;
            Play.Do("click box0");
            Assert.Contains("itemsTra/rewardItem0/numbLab: 500", Play.Do("show Pass"));
            Assert.Equal(coin + 500, App.game.localUserData.Coin);
            Play.Do("click Pass_CloseReward");

            Play.Do("click Pass_Shop");
            Assert.Contains("resLab: 100", Play.Do("show PassShop"));
            Play.Do("click item0/canBuy/buy");
            Assert.True(Play.RunUntil(() => !global::Player.Command("show PassShop").Contains("item0/canBuy/buy")));
            Play.Do("click item1/canBuy/buy");
            Assert.Contains("desc2: Not enough trial points", Play.Do("show ObtainTips"));
            Play.Do("click PassShop_Update");
            Assert.Contains("updatePriceLab: 30", Play.Do("show PassShop"));
            Play.Do("click PassShop_SureUpdate");
            Assert.True(Play.RunUntil(() => Play.Do("show PassShop").Contains("item0/nameLab: Strengthening stone")));
            Assert.Equal(20, App.game.localUserData.CrossExperience);
            Play.Do("click PassShop_Update");
            Play.Do("click PassShop_SureUpdate");
            Assert.Contains("Not enough trial points for a new stock", Play.Do("show ObtainTips"));
        }
    }
}
