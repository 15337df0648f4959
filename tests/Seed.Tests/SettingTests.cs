using UnityEngine;
using Xunit;

namespace Seed.Tests
{
    public class SettingTests : IClassFixture<City>
    {
        // The music switch turns off and on again, each time kept in PlayerPrefs (the login reads it back); the
        // settings' comment prompt opens; the problem report's hint shows its title and text and closes; the delete
        // dialog asks and its cancel closes it.
        [Fact]
        public void SettingsAreKeptAndTheirDialogsOpen()
        {
            Play.Do("click MainCityFunc_Seting");
            Assert.True(Play.RunUntil(() => Play.Shown("Seting")));
            bool music = App.game.localUserData.isOpenBgMusic;
            Play.Do("click Seting_BgMusic");
            Assert.Equal(!music, App.game.localUserData.isOpenBgMusic);
            Assert.Equal(music ? 0 : 1, PlayerPrefs.GetInt("SetingOpenBgMusic"));
            Assert.Equal(music ? "btn_off" : "btn_on", Seting.Instance.bgMusic.spriteName);
            Play.Do("click Seting_BgMusic");
            Assert.Equal(music ? 1 : 0, PlayerPrefs.GetInt("SetingOpenBgMusic"));
            Play.Do("click Seting_GoogleActivity");
            Assert.True(Play.RunUntil(() => Play.Shown("Commentgame")));
            Play.Do("click Comment_close");
            Play.Do("click Seting_Bug");
            string hint = Play.Do("show WinHint");
            Assert.Contains("Title: Report a problem", hint);
            Assert.Contains("Text: Please email the problem to our support team", hint);
            Play.Do("click WinHint_Confirm");
            Assert.True(Play.RunUntil(() => !Play.Shown("WinHint")));
            Play.Do("click Seting_Close");

            Play.Do("click MainPlayerInfo_Delete");
            Assert.Contains("Details: Are you sure want to delete this role?", Play.Do("show SelectDialog"));
            Play.Do("click SelectDialog_Choice1");
            Assert.True(Play.RunUntil(() => !Play.Shown("SelectDialog")));
        }

        // The first main task's exp (100, the whole of level 1) raises the role to level 2: the level-up shows and
        // the city's info has the new level.
        [Fact]
        public void ATasksExpRaisesTheLevel()
        {
            Play.HandInTheFirstTask();
            Assert.True(Play.RunUntil(() => Play.Shown("LevelUpAndEvolve")));
            Assert.Equal(2, App.game.localUserData.Level);
            Assert.Contains("LevelLab: 2", Play.Do("show MainPlayerInfo"));
        }
    }
}
