using System;
using Xunit;

namespace Seed.Tests
{
    public sealed class GmTests : IDisposable
    {
        // An account the server names as GM gets the overlay: the data checksum, the GM prompt's client commands (help,
        // the announcement's web page), Levelup through the server (level 1 -> 3), an unknown command refused by it.
        // Back at the login, another account shows no overlay.
        [Fact]
        public void TheGmConsoleRunsForAGmAccountOnly()
        {
            string gm = "Gm" + Environment.TickCount % 100000;
            Play.Start(gm);
            Play.LogInToCity(name: gm);
            Assert.Equal("GUI.Label: DB Sha1 : " + s_sha1_info.GetDataById(1).sha1, Play.Do("show"));

            Assert.Equal("pressed GM", Play.Do("press GM"));
            Play.Do("type input help");
            Play.Do("click CommonInput_Ensure");
            Assert.Contains("Client GM Command", Play.Do("show CommonDialog"));
            Play.Do("click CommonDialog_close");
            Play.Do("press GM");
            Play.Do("type input announcement,google,android");
            Play.Do("click CommonInput_Ensure");
            Assert.EndsWith("/announcement?platform=google&osType=android", Announcement.Instance.WebObj.GetComponent<WebView>().Url);
            Play.Do("click Announcement_Close");

            Play.Do("press Levelup");
            Assert.True(Play.RunUntil(() => App.game.localUserData.Level == 2));
            Play.Do("press Levelup");
            Assert.True(Play.RunUntil(() => App.game.localUserData.Level == 3));
            Assert.Contains("LevelLab: 3", Play.Do("show MainPlayerInfo"));
            Play.Do("press GM");
            Play.Do("type input fly away");
            Play.Do("click CommonInput_Ensure");
            Assert.True(Play.RunUntil(() => global::Player.Command("show ObtainTips").Contains("No such GM command")));

            Play.Do("press GM");
            Play.Do("type input login");
            Play.Do("click CommonInput_Ensure");
            Assert.True(Play.RunUntil(() => Play.Shown("LoginAndRegisterDialog")));
            Play.LogInToCity();
            Assert.Equal(string.Empty, Play.Do("show"));
            Assert.Equal("no button GM", Play.Do("press GM"));
        }

        public void Dispose()
        {
            Play.Stop();
        }
    }
}
