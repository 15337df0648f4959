using Xunit;

namespace Seed.Tests
{
    public class GuideTests
    {
        // A new role's first guide step shows when the task screen opens, its click goes on to the next step, and
        // skipping ends the guide; the server keeps the steps, so once the role enters again none shows.
        [Fact]
        public void TheGuideGoesOnAndASkippedGuideStaysEnded()
        {
            try
            {
                Play.Start();
                string name = Play.LogInToCity();
                Play.Do("click MainCityFunc_Task");
                Assert.Contains("More tasks wait under this tab.", Play.Do("show GuideDialog"));
                Play.Do("click Task_ChooseBranch");
                Assert.Contains("Pick a task and take it here.", Play.Do("show GuideDialog"));
                Play.Do("click SkipGuide_Skip");
                Assert.False(Play.Shown("GuideDialog"));
                Play.Stop();

                Play.Start();
                Play.Do("type Login_Name " + name);
                Play.Do("type Login_Password secret");
                Play.Do("click LoginAndRegisterDialog_Login");
                Play.RunUntil(() => Play.Shown("DynamicAnnouncement"));
                Play.Do("click DynamicAnnouncement_Close");
                Play.Do("click LoginMain_GameStart");
                Assert.True(Play.RunUntil(() => Play.Shown("ChangeCharacter")));
                Play.Do("click ChangeCharacter_GameStart");
                Assert.True(Play.RunUntil(() => Play.Shown("MainCityFunc")));
                Assert.True(App.game.guideMgr.HasCompleted(1) && App.game.guideMgr.HasCompleted(2));
                Play.Do("click MainCityFunc_Task");
                Assert.True(Play.Shown("Task"));
                Assert.False(Play.Shown("GuideDialog"));
            }
            finally
            {
                Play.Stop();
            }
        }
    }
}
