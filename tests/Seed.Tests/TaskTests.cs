using Xunit;

namespace Seed.Tests
{
    public class TaskTests : IClassFixture<City>
    {
        // The city's task panel lists the main and the branch task. The main one is taken in its first NPC's talk,
        // done by talking to the second NPC and handed in at the first: its award raises the coin and the next
        // main task comes.
        [Fact]
        public void AMainTaskIsTakenTalkedAndHandedInForItsAward()
        {
            string city = Play.Do("show MainCityFunc");
            Assert.Contains("[Main] Meet the smith", city);
            Assert.Contains("[Branch] First steps", city);
            long coin = App.game.localUserData.Coin;

            Play.Do("click TaskRow(Clone)");
            Assert.Contains("The smith has been asking for you.", Play.Do("show TaskTalk"));
            Play.Do("click TaskTalk_Talk");
            Play.Do("click TaskTalk_Talk");
            Assert.True(Play.RunUntil(() => TaskMgr.Instance.GetMainByIndex(0).state == TaskInfo.TaskState.ACCEPT));
            Play.Do("click TaskRow(Clone)");
            Assert.Contains("the blade is ready", Play.Do("show TaskTalk"));
            Play.Do("click TaskTalk_Talk");
            Assert.True(Play.RunUntil(() => TaskMgr.Instance.GetMainByIndex(0).state == TaskInfo.TaskState.COMPLETE));
            Play.Do("click TaskRow(Clone)");
            Play.Do("click TaskTalk_Talk");
            Assert.True(Play.RunUntil(() => Play.Shown("TaskAward")));
            Assert.Contains("x500", Play.Do("show TaskAward"));
            Play.Do("click TaskAward_GetAward");

            Assert.True(Play.RunUntil(() => App.game.localUserData.Coin == coin + 500));
            Assert.Contains("[Main] Grow stronger", Play.Do("show MainCityFunc"));
        }

        // The task tabs' daily list shows a done task with its claim button and one not done with only its go button: the
        // claim raises the coin and marks it submitted; going to the other opens the guide to more tasks instead.
        [Fact]
        public void ADoneDailyTaskIsClaimedAndOneNotDoneCannotBe()
        {
            long coin = App.game.localUserData.Coin;
            Play.Do("click MainCityFunc_DailyTask");
            Assert.True(Play.RunUntil(() => Play.Shown("WinTap")));
            Play.Do("click tapDailyTask");
            Assert.True(Play.RunUntil(() => Play.Shown("DailyTask")));
            string daily = Play.Do("show DailyTask");
            Assert.Contains("Daily(Clone)/TaskName: Daily: show up", daily);
            Assert.Contains("Daily(Clone)/TaskName: Daily: train hard", daily);

            Play.Do("click GetAward");
            Assert.True(Play.RunUntil(() => App.game.localUserData.Coin == coin + 200));
            Assert.Equal("no object GetAward", Play.Do("click GetAward"));
            Play.Do("click Go");
            Assert.True(Play.Shown("TaskGuide"));
            Assert.Equal(coin + 200, App.game.localUserData.Coin);

            Play.Do("click TaskGuide_Close");
            Play.Do("click WinTap_Close");
        }
    }
}
