using Xunit;

namespace Seed.Tests
{
    public class ResourcePveTests : IClassFixture<City>
    {
        // The city's resource button lists the two resource stages with their entries; the level 5 one can't be
        // entered yet. The gold mine's free entry is fought to the end for its 1000 coin; the next entry costs a
        // ticket the role doesn't hold and is refused.
        [Fact]
        public void AResourceStageIsWonOnceAndThenNeedsATicket()
        {
            Play.Do("click MainCityFunc_Resource");
            Assert.True(Play.RunUntil(() => Play.Shown("ResourcePVE")));
            string list = Play.Do("show ResourcePVE");
            Assert.Contains("Name: Gold Mine\ncopyItem(Clone)/Desc: Dig for gold\ncopyItem(Clone)/Count: Entries 0/3\ncopyItem(Clone)/FreeCount: Free entries left: 1", list);
            Assert.Contains("BtnTitle: Opens at level 5", list);
            Assert.Equal("not clickable copyItem(Clone)/Enter#2", Play.Do("click copyItem(Clone)/Enter#2"));

            Play.Do("click copyItem(Clone)/Enter");
            Assert.True(Play.RunUntil(() => Play.Shown("joystick")));
            Play.Do("click joystick_Auto");
            Assert.True(Play.RunUntil(() => Play.Shown("BattleAccounts")) || Play.RunUntil(() => Play.Shown("BattleAccounts")));
            Assert.True(Play.RunUntil(() => global::Player.Command("show BattleAccounts").Contains("gift0/numbLab: x1000")));
            Play.Do("click BattleAccounts_Ensure");
            Assert.True(Play.RunUntil(() => Play.Shown("MainCityFunc")));

            Play.Do("click MainCityFunc_Resource");
            Assert.True(Play.RunUntil(() => Play.Shown("ResourcePVE")));
            Assert.Contains("Count: Entries 1/3\ncopyItem(Clone)/FreeCount: Needs [ff0000]1[-] tickets, holds 0", Play.Do("show ResourcePVE"));
            Play.Do("click copyItem(Clone)/Enter");
            Assert.Contains("Text: Not enough tickets", Play.Do("show CommonDialog"));
        }

        // The events list's gold mine opens the resource task on its two stages, the second locked below level 5, with
        // the role's one entry of the day. The first is won for its 400 coin; back in the city the mine has no entry
        // left, and starting it again is refused.
        [Fact]
        public void AResourceTaskStageIsWonAndItsEntriesGoDown()
        {
            Play.Do("click MainCityFunc_ActivityItem");
            Assert.True(Play.RunUntil(() => Play.Shown("ActivityList")));
            Play.Do("click 12,1201");
            Assert.True(Play.RunUntil(() => Play.Shown("ResourceTask")));
            string stages = Play.Do("show ResourceTask");
            Assert.Contains("Label_RemainTimes: 1", stages);
            Assert.Contains("copyItem(Clone)/Stars: 2\nContent/copyItem(Clone)/Stamina: 10\nContent/copyItem(Clone)/Lock: Opens at level 5", stages);

            Play.Do("click copyItem(Clone)/Start");
            Assert.True(Play.RunUntil(() => Play.Shown("joystick")));
            Play.Do("click joystick_Auto");
            Assert.True(Play.RunUntil(() => Play.Shown("BattleAccounts")) || Play.RunUntil(() => Play.Shown("BattleAccounts")));
            Assert.True(Play.RunUntil(() => global::Player.Command("show BattleAccounts").Contains("gift0/numbLab: x400")));
            Play.Do("click BattleAccounts_Ensure");
            Assert.True(Play.RunUntil(() => Play.Shown("MainCityFunc")));

            Play.Do("click MainCityFunc_ActivityItem");
            Assert.True(Play.RunUntil(() => Play.Shown("ActivityList")));
            Play.Do("click 12,1201");
            Assert.True(Play.RunUntil(() => Play.Do("show ResourceTask").Contains("Label_RemainTimes: 0")));
            Play.Do("click copyItem(Clone)/Start");
            Assert.Contains("No attempts left today", Play.Do("show ObtainTips"));
            Assert.IsType<NpcSceneState>(App.game.sceneMgr.State);
            Play.Do("click ResourceTask_close");
        }
    }
}
