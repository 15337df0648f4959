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
            Assert.Contains("[Main] Into the forest", Play.Do("show MainCityFunc"));
        }

        // The task tabs' daily list shows a done task with its claim button and one not done with only its go button: the
        // claim raises the coin and marks it submitted; going to the other opens the guide to more tasks instead. The
        // experience tab's stone quarry lists its own stages.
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
            Assert.Equal("not clickable GetAward", Play.Do("click GetAward"));
            Play.Do("click Go");
            Assert.True(Play.Shown("TaskGuide"));
            Assert.Equal(coin + 200, App.game.localUserData.Coin);

            Play.Do("click TaskGuide_Close");
            Play.Do("click WinTap_ExpTask");
            Assert.True(Play.RunUntil(() => Play.Shown("ResourceTask")));
            Play.Do("click copyResource(Clone)/Enter#2");
            Assert.Equal("2821", ResourceTask.Instance.Trans_Content.Find("copyItem(Clone)").GetComponentInChildren<NGUIButtonEvent>().Tag);
            Play.Do("click WinTap_Close");
        }

        // The branch task on the beast den, a challenge stage, opens the challenge room on its stages with the entries
        // left, the den chosen; the one above the role's level is refused, the den is matched and won: the task is done;
        // the cards lead back to the city, where it is handed in.
        [Fact]
        public void AChallengeTaskOpensTheRoomAndItsStageIsMatched()
        {
            Assert.Contains("TaskRow(Clone)/Name: [Branch] The beast den", Play.Do("show MainCityFunc"));
            Play.Do("click TaskRow(Clone)#3");
            Assert.True(Play.RunUntil(() => TaskMgr.Instance.GetAcceptBranchById(1102) != null));
            Play.Do("click TaskRow(Clone)#2");
            Assert.True(Play.RunUntil(() => Play.Shown("CreateRoom")));
            string room = Play.Do("show CreateRoom");
            Assert.Contains("details/Name: Hollow Heart\ncontent/copyMap(Clone)/details/Level: [00ffff]1[-]\ncontent/copyMap(Clone)/details/Stamina: [ffffff]10[-]/60\ncontent/copyMap(Clone)/details/Challenge: [ffffff]3", room);
            Assert.Contains("details/Name: Hollow Depths\ncontent/copyMap(Clone)/details/Level: [ff0000]5[-]", room);
            Assert.Equal(2141, CreateRoom.Instance.mapList[CreateRoom.Instance.mapIndex].mapId);

            Play.Do("hold CreateRoom 100 0 0.5");
            Play.Do("click CreateRoom_Match");
            Assert.True(Play.RunUntil(() => Play.Do("show ObtainTips").Contains("Your level is too low for this stage")));
            Play.Do("hold CreateRoom -100 0 0.5");
            Play.Do("click CreateRoom_Match");
            Assert.True(Play.RunUntil(() => Play.Shown("joystick")));
            Assert.Equal(2141, ((PveSceneState)App.game.sceneMgr.State).DuplicateId);
            Play.Do("click joystick_Auto");
            Assert.True(Play.RunUntil(() => Play.Shown("SinglePVEReward")) || Play.RunUntil(() => Play.Shown("SinglePVEReward")));
            Assert.True(Play.RunUntil(() => TaskMgr.Instance.GetAcceptBranchById(1102).state == TaskInfo.TaskState.COMPLETE));
            Play.Do("click rewards/leftReward");
            Play.Do("click SinglePVEReward_get");
            Assert.True(Play.RunUntil(() => Play.Shown("MainCityFunc")));
            Play.Do("click TaskRow(Clone)");
            Assert.True(Play.RunUntil(() => TaskMgr.Instance.GetAcceptBranchById(1102) == null));
        }
    }

    public class TaskStageTests : IClassFixture<City>
    {
        // The first main task handed in, the next one sends the role to its stage, the Forest Edge; won, the stage ends
        // in the task's talk and its two pictures, then the accounts. Handed in, the task's exp raises the role to the
        // tenth level: its promotion shows, and the task that needs level 10 comes, met; the daily task of level 10 is met
        // too, and the two daily awards are claimed once.
        [Fact]
        public void AStageTaskEndsInItsPicturesAndItsAwardReachesTheTenthLevel()
        {
            Play.HandInTheFirstTask();
            Assert.True(Play.RunUntil(() => TaskMgr.Instance.GetMainByIndex(0).TaskId == 1003));

            Play.Do("click TaskRow(Clone)");
            Assert.True(Play.RunUntil(() => TaskMgr.Instance.GetMainByIndex(0).state == TaskInfo.TaskState.ACCEPT));
            Play.Do("click TaskRow(Clone)");
            Assert.True(Play.RunUntil(() => Play.Shown("SinglePveMap")));
            Play.Do("click mapItem0");
            Play.Do("click SinglePveMapInfo_Enter");
            Assert.True(Play.RunUntil(() => Play.Shown("joystick")));
            Play.Do("click joystick_Auto");
            Assert.True(Play.RunUntil(() => Play.Shown("TaskTalk")) || Play.RunUntil(() => Play.Shown("TaskTalk")));
            Assert.Contains("TalkVal: The beasts are gone. Well fought!", Play.Do("show TaskTalk"));
            Play.Do("click TaskTalk_Talk");
            Play.Do("click TaskTalk_Talk");
            Assert.Contains("text: Dawn breaks over the silent forest.", Play.Do("show Illustration"));
            Assert.True(Play.RunUntil(() => Play.Do("show Illustration").Contains("text: Far away, the smith lifts his head.")));
            Assert.True(Play.RunUntil(() => Play.Shown("BattleAccounts")));
            Play.Do("click BattleAccounts_Ensure");
            Assert.True(Play.RunUntil(() => Play.Shown("MainCityFunc")));

            Assert.True(Play.RunUntil(() => TaskMgr.Instance.GetMainByIndex(0).state == TaskInfo.TaskState.COMPLETE));
            Play.Do("click TaskRow(Clone)");
            Assert.True(Play.RunUntil(() => Play.Shown("LevelUp")));
            Assert.Contains("levelLab0: 9\nlevelLab1: 10\nstaminaLab0: 20\nstaminaLab1: 30\ncombatLab0: 0\ncombatLab1: 100\nnameLab0: Monkey\nnameLab1: Knight", Play.Do("show LevelUp"));
            Assert.Contains("LevelLab: 10", Play.Do("show MainPlayerInfo"));
            Play.Do("click levelup_close");
            Assert.Contains("[Main] Grow stronger\nTasks/TaskRow(Clone)/Desc: Level [93DB70]10[-]/10", Play.Do("show MainCityFunc"));
            long coin = App.game.localUserData.Coin;
            Play.Do("click MainCityFunc_DailyTask");
            Assert.True(Play.RunUntil(() => Play.Shown("WinTap")));
            Play.Do("click tapDailyTask");
            Assert.Contains("Daily: train hard\nList/Daily(Clone)/GetAward", Play.Do("show DailyTask"));
            Play.Do("click GetAward");
            Play.Do("click GetAward");
            Assert.True(Play.RunUntil(() => App.game.localUserData.Coin == coin + 500));
            Assert.Equal("not clickable GetAward", Play.Do("click GetAward"));
            Play.Do("click WinTap_Close");
            Play.Do("click TaskRow(Clone)");
            Play.Do("click TaskRow(Clone)");
            Play.Do("click TaskAward_GetAward");
            Play.Do("click TaskRow(Clone)");
            Play.Do("click MainCityFunc_Task");
            Play.Do("click BranchTask(Clone)");
            Play.Do("click Task_Close");
            Assert.False(Play.Shown("Task"));
        }
    }
}
