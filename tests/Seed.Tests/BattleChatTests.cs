using System.Linq;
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

    public class BattleEmotionTests : IClassFixture<City>
    {
        // A counterpart stage is a multiplayer PvE scene: it shows the emote picker with the two emotes of
        // s_multi_facework_info, each icon tagged with its id; folding hides them, unfolding shows them again for a click.
        [Fact]
        public void TheEmotePickerShowsInAMultiplayerStage()
        {
            Play.Do("click MainCityFunc_Team");
            Assert.True(Play.RunUntil(() => Play.Shown("CounterpartTalk")));
            Play.Do("click CounterpartTalk_Finish");
            Play.Do("click TaskTalk_Talk");
            Play.Do("click TaskTalk_Talk");
            Play.Do("click CounterpartEnter_match");
            Assert.True(Play.RunUntil(() => Play.Shown("EmotionChat")));
            Assert.Equal(new[] { "1 emotion_1", "2 emotion_2" }, EmotionChat.Instance.copyIcon.transform.parent.GetComponentsInChildren<NGUIButtonEvent>()
                .Where(icon => icon.gameObject != EmotionChat.Instance.copyIcon).Select(icon => icon.Tag + " " + icon.GetComponent<UISprite>().spriteName));
            Play.Do("click FrameFold");
            Assert.Equal("no object Icon(Clone)", Play.Do("click Icon(Clone)"));
            Play.Do("click FrameFold");
            Assert.Equal("clicked Icon(Clone)#2", Play.Do("click Icon(Clone)#2"));
        }
    }
}
