using Xunit;

namespace Seed.Tests
{
    public class BattleChatTests : IClassFixture<City>
    {
        // In stage 21 the battle's chat line opens the chat: an empty line is not sent, a line typed there comes back
        // from the stand-in with the two roles' greetings, and the battle's line shows the newest. Stage 21 won, the
        // Wolf King of stage 22 shouts a second into the fight as its AI (s_ai_info 1701) schedules it, in BossShout.
        [Fact]
        public void ALineSentInBattleShowsAndTheBossShouts()
        {
            Play.Do("click MainCityFunc_Map");
            Play.Do("click mapItem0");
            Play.Do("click SinglePveMapInfo_Enter");
            Assert.True(Play.RunUntil(() => Play.Shown("FightChat") && Play.Shown("joystick")));
            Play.Do("click FightChat_Open");
            Play.Do("type Chat_Input");
            Play.Do("click Chat_Submit");
            Assert.DoesNotContain("message:", Play.Do("show FightChat"));
            Play.Do("type Chat_Input Hello from the fight");
            Play.Do("click Chat_Submit");
            Assert.True(Play.RunUntil(() => global::Player.Command("show FightChat").Contains("Camera/Panel/message:         [Bram]:[ffffff]Hello, ")));
            Assert.Contains(":[ffffff]Hello from the fight[-]", Play.Do("show Chat"));
            Play.Do("click Chat_Close");

            Play.Do("click joystick_Auto");
            Assert.True(Play.RunUntil(() => Play.Shown("BattleAccounts")) || Play.RunUntil(() => Play.Shown("BattleAccounts")));
            Play.Do("click BattleAccounts_Ensure");
            Assert.True(Play.RunUntil(() => Play.Shown("SinglePveMap")));
            Play.Do("click mapItem1");
            Play.Do("click SinglePveMapInfo_Enter");
            Assert.True(Play.RunUntil(() => Play.Shown("BossShout")));
            Assert.Contains("words: Who dares enter my den?", Play.Do("show BossShout"));
        }
    }
}
