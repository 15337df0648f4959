using Xunit;

namespace Seed.Tests
{
    public class ActivityTests : IClassFixture<City>
    {
        // The events list holds the sweet exchange, the level race, the equipment treasure, the three resource maps, the samsara tower alone and as a team, the two trials, the world boss and the tournament. The exchange shows its rules
        // and a line's drops, trades two ore for a prize the reward screen names, and a second trade of that line is
        // refused; the race ranks the role among the other roles and its instruction lists the prizes; the equipment
        // treasure shows its prices and drops, its first single draw is free, the next for 100 diamonds, ten for 900,
        // and a second ten, with too few left, is refused.
        [Fact]
        public void EventsAreListedTradedAndRanked()
        {
            Play.Do("click MainCityFunc_ActivityItem");
            Assert.True(Play.RunUntil(() => Play.Shown("ActivityList")));
            Assert.Equal(12, ActivityList.Instance.GetBattleItemCount());
            string events = Play.Do("show ActivityList");
            Assert.Contains("28,2801/activityName: Sweet exchange", events);
            Assert.Contains("15,1501/activityName: Equipment treasure", events);

            Play.Do("click 28,2801");
            Assert.True(Play.RunUntil(() => Play.Shown("Sweet")));
            Play.Do("click Sweet_Ask");
            Assert.Contains("Trade the items of a line", Play.Do("show CommonDialog"));
            Play.Do("click CommonDialog_close");
            int ore = BagMgr.Instance.GetItemNumById(16002);
            Play.Do("click Menu0/Line(Clone)/Sweet_ShowDrop");
            Assert.Contains("Label: Trades left: 1", Play.Do("show Sweet"));
            Play.Do("click Sweet_Treasure");
            Assert.True(Play.RunUntil(() => Play.Shown("SweetReward")));
            Assert.Matches("rewardName: (Candy box|Star sweet)", Play.Do("show SweetReward"));
            Assert.Equal(ore - 2, BagMgr.Instance.GetItemNumById(16002));
            Play.Do("click SweetReward_Bg");
            Play.Do("click Sweet_Treasure");
            Assert.Contains("No trades of this kind are left", Play.Do("show ObtainTips"));
            Play.Do("click Sweet_Close");
            Play.Do("click Sweet_Close");

            Play.Do("click 18,1801");
            Assert.True(Play.RunUntil(() => Play.Shown("ActivityLevelRank")));
            string rank = Play.Do("show ActivityLevelRank");
            Assert.Contains("playerName: Ayla", rank);
            Assert.Contains("playerLevel: 12", rank);
            Assert.Contains("selfItem/playerRank: 8", rank);
            Assert.Contains("activityInstruction: Reach the highest level", rank);
            Play.Do("click ActivityLevelRank_instruction");
            Assert.Contains("firstGift/titleLab: First place", Play.Do("show ActivityRewardInstruction"));
            Play.Do("click ActivityRewardInstruction_Close");
            Play.Do("click ActivityLevelRank_close");

            long diamonds = App.game.localUserData.Diaminds_Blue;
            int small = BagMgr.Instance.GetItemNumById(4001);
            Play.Do("click 15,1501");
            Assert.True(Play.RunUntil(() => Play.Do("show OpenTreasure").Contains("ActTenCoinLab: 900")));
            Assert.Contains("ActOneCoinLab: 100", Play.Do("show OpenTreasure"));
            Assert.Equal(4003, OpenTreasure.Instance.ActTreasureObjsCtr.GetItemByIndex(2).objItemID);
            Assert.True(OpenTreasureFrame.Instance.bIsFree);
            for (int i = 0; i < 3; i++)
            {
                Play.Do(i < 2 ? "click OpenTreasure_ActOne" : "click OpenTreasure_ActTen");
                Assert.True(Play.RunUntil(() => Play.Shown("JPTreasureEffect") && BagMgr.Instance.GetItemNumById(4001) > small));
                small = BagMgr.Instance.GetItemNumById(4001);
                Play.Do("click JPTreasureEffect_Sure");
            }
            Assert.Equal(diamonds - 1000, App.game.localUserData.Diaminds_Blue);
            Play.Do("click OpenTreasure_ActTen");
            Assert.True(Play.RunUntil(() => Play.Do("show ObtainTips").Contains("Not enough diamonds for the draw")));
            Play.Do("click OpenTreasure_Close");
            Play.Do("click ActivityList_close");
        }

        // The battle activities are listed from the table; the dig's introduction shows its rules and rewards; a pet
        // sent to dig can't take the box at once, and after the table's time the box's drop comes.
        [Fact]
        public void PetsDigForTheirBox()
        {
            Play.Do("click MainCityFunc_OpenActivity");
            Assert.True(Play.RunUntil(() => Play.Shown("BattleActivity")));
            Assert.Contains("dig/Title: Pet dig", Play.Do("show BattleActivity"));
            Assert.True(BattleActivity.Instance.GetBattleItemCount() >= 2);
            Play.Do("click BattleActivity/dig");
            Assert.Contains("desc: Send your pets to dig", Play.Do("show ActivityIntroduction"));
            Assert.Equal("20211,5", ActivityIntroduction.instance.ActivityInfoItemGroup[0].GetComponent<NGUIButtonEvent>().Tag);
            Play.Do("click ActivityIntroduction_Close");

            Play.Do("click BattleActivity/dig/Attend");
            Assert.True(Play.RunUntil(() => Play.Shown("Dig")));
            Play.Do("click Worker(Clone)");
            Play.Do("click PetMenu/Pet(Clone)");
            Assert.Equal("120", Dig.Instance.fightLab.text);
            Play.Do("click Box");
            Assert.Contains("The pets have not dug long enough", Play.Do("show ObtainTips"));
            int candy = BagMgr.Instance.GetItemNumById(20211);
            global::Player.Run(3f);
            Play.Do("click Box");
            Assert.True(Play.RunUntil(() => !Dig.Instance.box.activeSelf));
            Assert.Contains("Item(Clone)/nameLab: Candy box", Play.Do("show Reward"));
            Assert.Equal(candy + 1, BagMgr.Instance.GetItemNumById(20211));
            Play.Do("click Digging_Close");
            Play.Do("click BattleActivity_Close");
        }

        // The homeland's tree is blessed (its bar and exp move, the second blessing raises it a level) until full,
        // then harvested for its award.
        [Fact]
        public void TheTreeIsBlessedAndHarvested()
        {
            Play.Do("click Menu_homeland");
            Assert.True(Play.RunUntil(() => Play.Shown("Homeland")));
            Play.Do("click Homeland_tree");
            Assert.True(Play.RunUntil(() => Play.Shown("GodTree")));
            Assert.Contains("blessBarCtr/numLabel: 0/2", Play.Do("show GodTree"));
            Play.Do("click GodTree_Bless");
            Assert.True(Play.RunUntil(() => Play.Do("show GodTree").Contains("treeBarCtr/numLabel: 60/100")));
            for (int i = 0; i < 2; i++)
            {
                global::Player.Run(2.5f);
                Play.Do("click GodTree_Bless");
            }
            Assert.True(Play.RunUntil(() => Play.Do("show GodTree").Contains("blessBarCtr/numLabel: 3/3")));
            Assert.Contains("treeLev: Level 2", Play.Do("show GodTree"));
            long coin = App.game.localUserData.Coin;
            Play.Do("click GodTree_Harvest");
            Assert.True(Play.RunUntil(() => App.game.localUserData.Coin == coin + 800));
            Play.Do("click GodTree_Close");
            Play.Do("click Homeland_close");
        }
    }
}
