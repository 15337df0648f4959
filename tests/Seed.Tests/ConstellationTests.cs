/*
 * Starts its own game under a fresh GM-named role, logs in to the city and drives the
 * constellation panels through Play commands. After each step it checks the shown labels, the
 * bag's ore count or ConstellationMgr's state. Answers come from the server, so most checks poll
 * with RunUntil instead of reading at once. xUnit calls Dispose after the test, which stops that
 * game.
 */
using Xunit;

namespace Seed.Tests
{
    /// <summary>
    /// Unlike the City fixtures, each test instance owns a game that it starts itself and stops in
    /// Dispose.
    /// </summary>
    public sealed class ConstellationTests : System.IDisposable
    {
        // The first map's stars come from the tables; a star's ore shows its tip; two are lit for two ore each (the ore
        // goes, the profile's hp and damage rise), and a third, with one ore left, is refused; the first chest shows its gift.
        // The strengthening opens at level 30. The two stars grow twice and take two attributes each for diamonds: six
        // orange attributes earn the first chest, its 5% hp shows in the profile, and it is refused again. At a GM's
        // level 30 the strengthening, refused for soul crystals, takes diamonds once and ten times.
        [Fact]
        public void StarsAreLitForTheirCostUntilItRunsOut()
        {
            // The tick count modulo 100000 gives a new role name on each run: a tick of 1234567
            // gives "Stars34567". The first lit star then makes ActiveStarNumb 1.
            string gm = "Stars" + System.Environment.TickCount % 100000;
            Play.Start(gm);
            Play.LogInToCity(name: gm);
            Play.Do("click Menu_words");
            Assert.True(Play.RunUntil(() => Play.Shown("Constellation")));
            Assert.Contains("Map/nameLab: The Ram", Play.Do("show Constellation"));
            // The ore is read before lighting, so the later check can expect four fewer: two stars
            // at the 2 ore the ActiveStar panel shows.
            int ore = BagMgr.Instance.GetItemNumById(16002);
            Play.Do("click star0");
            Assert.Contains("itemObj0/numbLab: 2", Play.Do("show ActiveStar"));
            Play.Do("click ActiveStar/itemObj0");
            Assert.Contains("itemTip/Name: Iron ore", Play.Do("show ToolTips"));
            Play.Do("click tooltips_close");
            Play.Do("click Constellation_ActiveStar");
            // Lighting is answered by the server, so the count is polled before the next star is
            // picked.
            Assert.True(Play.RunUntil(() => ConstellationMgr.Instance.ActiveStarNumb == 1));
            Play.Do("click star1");
            Play.Do("click Constellation_ActiveStar");
            Assert.True(Play.RunUntil(() => ConstellationMgr.Instance.ActiveStarNumb == 2));
            Assert.Equal(ore - 4, BagMgr.Instance.GetItemNumById(16002));
            Play.Do("click star2");
            Play.Do("click Constellation_ActiveStar");
            // With one ore left the third star is refused, and the lit count stays at 2.
            Assert.Contains("Too little to light this star", Play.Do("show ObtainTips"));
            Assert.Equal(2, ConstellationMgr.Instance.ActiveStarNumb);
            Play.Do("click gift0");
            Assert.Contains("orangeGiftPop/giftLab0: HP:5%", Play.Do("show Constellation"));
            Play.Do("click Constellation_Close");

            Play.Do("click MainPlayerInfo_Head");
            // The profile shows the two stars' rise: A0 (hp) at 600 and A2 (damage) at 65.
            Assert.True(Play.RunUntil(() => Play.Do("show Attrs").Contains("A0/AtValue: 600")));
            Assert.Contains("A2/AtValue: 65", Play.Do("show Attrs"));
            Play.Do("click Profile_close");

            Play.Do("click Menu_words");
            Assert.True(Play.RunUntil(() => Play.Shown("Constellation")));
            Play.Do("click Constellation_Strenthen");
            Assert.Contains("strengthening opens at level 30", Play.Do("show ObtainTips"));
            // The payment is switched before the loop, so the upgrades draw on the currency
            // coinLab shows, which falls to 1380.
            Play.Do("click Constellation_PayByCoin");
            // Each of the two lit stars is selected, grown twice and given two attributes, each
            // confirmed.
            for (int i = 0; i < 2; i++)
            {
                Play.Do("click star" + i);
                Play.Do("click Constellation_UpdateAtt");
                Play.Do("click Constellation_UpdateAtt");
                Play.Do("click Constellation_ActiveAtt");
                Play.Do("click Constellation_ASIConfirm");
                Play.Do("click Constellation_ActiveAtt");
                Play.Do("click Constellation_ASIConfirm");
            }
            Assert.True(Play.RunUntil(() => Play.Do("show StarInfo").Contains("att2/nameLab: Dodge")));
            Assert.Contains("att0/valueLab: 20", Play.Do("show StarInfo"));
            Assert.Contains("coinLab: 1380", Play.Do("show Constellation"));
            Play.Do("click gift0");
            Play.Do("click Constellation_GetOA");
            // The chest counts as taken once the first map's first orange gift is marked geted;
            // after it the profile's A0 reads 682.
            Assert.True(Play.RunUntil(() => ConstellationMgr.Instance.starMapDataList[0].oGift[0].geted));
            Play.Do("click Constellation_Close");
            Play.Do("click MainPlayerInfo_Head");
            Assert.True(Play.RunUntil(() => Play.Do("show Attrs").Contains("A0/AtValue: 682")));
            Play.Do("click Profile_close");
            Play.Do("click Menu_words");
            // Waiting for geted as well makes the second claim meet the taken state, which gives
            // "This chest was taken".
            Assert.True(Play.RunUntil(() => Play.Shown("Constellation") && ConstellationMgr.Instance.starMapDataList[0].oGift[0].geted));
            Play.Do("click Constellation_GetOA");
            Assert.True(Play.RunUntil(() => Play.Do("show ObtainTips").Contains("This chest was taken")));
            Play.Do("click Constellation_Close");

            // The GM level opens the strengthening that level 29 or lower refused.
            Play.GmLevel(30);
            Play.Do("click Menu_words");
            Assert.True(Play.RunUntil(() => Play.Shown("Constellation")));
            Play.Do("click Constellation_Strenthen");
            Play.Do("click Constellation_Consolidate");
            Assert.Contains("Not enough soul crystals", Play.Do("show ObtainTips"));
            Play.Do("click Constellation_PayByCoin");
            Play.Do("click Constellation_Consolidate");
            // One consolidation shows 10/20 exp. The ten-times one then shows Lv.2 at 40/100, and
            // coinLab falls from 1380 to 1270.
            Assert.True(Play.RunUntil(() => Play.Do("show StarMapInfo").Contains("expLab: 10/20")));
            Play.Do("click Constellation_Consolidate10");
            Assert.True(Play.RunUntil(() => Play.Do("show StarMapInfo").Contains("expLab: 40/100")));
            Assert.Contains("lvLab: Lv.2", Play.Do("show StarMapInfo"));
            Assert.Contains("coinLab: 1270", Play.Do("show Constellation"));
            Play.Do("click Constellation_Close");
        }

        public void Dispose()
        {
            Play.Stop();
        }
    }
}
