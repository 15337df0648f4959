using Xunit;

namespace Seed.Tests
{
    public class ConstellationTests : IClassFixture<City>
    {
        // The first map's stars come from the tables; a star's ore shows its tip; two are lit for two ore each (the ore
        // goes, the profile's hp and damage rise), and a third, with one ore left, is refused; the first chest shows its gift.
        [Fact]
        public void StarsAreLitForTheirCostUntilItRunsOut()
        {
            Play.Do("click Menu_words");
            Assert.True(Play.RunUntil(() => Play.Shown("Constellation")));
            Assert.Contains("Map/nameLab: The Ram", Play.Do("show Constellation"));
            int ore = BagMgr.Instance.GetItemNumById(16002);
            Play.Do("click star0");
            Assert.Contains("itemObj0/numbLab: 2", Play.Do("show ActiveStar"));
            Play.Do("click ActiveStar/itemObj0");
            Assert.Contains("itemTip/Name: Iron ore", Play.Do("show ToolTips"));
            Play.Do("click tooltips_close");
            Play.Do("click Constellation_ActiveStar");
            Assert.True(Play.RunUntil(() => ConstellationMgr.Instance.ActiveStarNumb == 1));
            Play.Do("click star1");
            Play.Do("click Constellation_ActiveStar");
            Assert.True(Play.RunUntil(() => ConstellationMgr.Instance.ActiveStarNumb == 2));
            Assert.Equal(ore - 4, BagMgr.Instance.GetItemNumById(16002));
            Play.Do("click star2");
            Play.Do("click Constellation_ActiveStar");
            Assert.Contains("Too little to light this star", Play.Do("show ObtainTips"));
            Assert.Equal(2, ConstellationMgr.Instance.ActiveStarNumb);
            Play.Do("click gift0");
            Assert.Contains("orangeGiftPop/giftLab0: HP:5%", Play.Do("show Constellation"));
            Play.Do("click Constellation_Close");

            Play.Do("click MainPlayerInfo_Head");
            Assert.True(Play.RunUntil(() => Play.Do("show Attrs").Contains("A0/AtValue: 600")));
            Assert.Contains("A2/AtValue: 65", Play.Do("show Attrs"));
            Play.Do("click Profile_close");
        }
    }
}
