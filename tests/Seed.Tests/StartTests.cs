using System;
using Xunit;

namespace Seed.Tests
{
    public class StartTests
    {
        // Main through Awake and Start, Game.Start and the non-SDK flow queue, run by the player's loop on the
        // shipped data, ends at the login dialog, whose inputs take what is typed.
        [Fact]
        public void PlayerLoopReachesTheLoginDialogWithItsInputs()
        {
            try
            {
                global::Player.Start(AppContext.BaseDirectory);
                global::Player.Run(1f);

                Assert.True(App.game.guiMgr.FrameDic["LoginMainUI"].Active);
                Assert.True(App.game.guiMgr.FrameDic["LoginAndRegisterDialog"].Active);
                Assert.Equal("typed into Login_Name", global::Player.Command("type Login_Name alice"));
                Assert.Equal("typed into Login_Password", global::Player.Command("type Login_Password secret"));
                Assert.Equal("alice", LoginAndRegisterDialog.Instance.Login_Name.value);
                Assert.Equal("secret", LoginAndRegisterDialog.Instance.Login_Password.value);
                Assert.Equal("clicked LoginAndRegisterDialog_Login", global::Player.Command("click LoginAndRegisterDialog_Login"));
            }
            finally
            {
                Play.Stop();
            }
        }

        // The way in: the account login over the web, the server list, the socket handshake and account login,
        // an empty role list, role creation and entering the game, which ends in the city, whose screen shows
        // the role's level and coin from the server's answer.
        [Fact]
        public void LoginMakesARoleAndEntersTheCity()
        {
            try
            {
                Play.Start();
                string name = Play.LogInToCity();

                Assert.Equal(name, App.game.localUserData.Nickname);
                string shown = Play.Do("show MainPlayerInfo");
                Assert.Contains("LevelLab: 1", shown);
                Assert.Contains("MoneyLab: 1000", shown);
            }
            finally
            {
                Play.Stop();
            }
        }

        // A role of another career (3) enters the city in its own starter gear, opens its profile with its career's name
        // and its equipment screen's gilding, and wins a stage.
        [Fact]
        public void ARoleOfAnotherCareerEntersItsScreensAndAStage()
        {
            try
            {
                Play.Start();
                Play.LogInToCity(3);
                Assert.Equal(125, App.game.localUserData.weapon);

                Play.Do("click MainPlayerInfo_Head");
                Assert.True(Play.RunUntil(() => Play.Do("show Profile").Contains("Career: Career:Rabbit")));
                Play.Do("click Profile_close");
                Play.Do("click MainCityFunc_Equipment");
                Assert.True(Play.RunUntil(() => Play.Shown("Equipment") && Equipment.Instance.strength.NameLab.text == "Weapon"));
                Play.Do("click EquipTab_Gild");
                Assert.True(Play.RunUntil(() => EquipmentGild.Instance.curNameLab.text == "Starter sword +0"));
                Play.Do("click Equipment_Back");

                Assert.True(Play.WinTheFirstStage());
            }
            finally
            {
                Play.Stop();
            }
        }

        // A second role under a name that is taken is refused with the server's error, which the client's error
        // handler shows from the error table; the role screen stays.
        [Fact]
        public void ATakenRoleNameIsRefused()
        {
            try
            {
                Play.Start();
                Play.Do("type Login_Name taker");
                Play.Do("type Login_Password secret");
                Play.Do("click LoginAndRegisterDialog_Login");
                Play.RunUntil(() => Play.Shown("DynamicAnnouncement"));
                Play.Do("click DynamicAnnouncement_Close");
                Play.Do("click LoginMain_GameStart");
                Play.RunUntil(() => Play.Shown("CreateCharacter"));
                Play.Do("click CreateCharacter_Tap1");
                Assert.Contains("Introduction1/prop1: Quick and nimble", Play.Do("show CreateCharacter"));
                Play.Do("type NickName Taken");
                Play.Do("click CreateCharacter_Create");
                Assert.True(Play.RunUntil(() => Play.Shown("ChangeCharacter")));
                Play.Do("click ChangeCharacter_NewActor");
                Assert.True(Play.RunUntil(() => Play.Shown("CreateCharacter")));
                Play.Do("click CreateCharacter_Tap1");

                Play.Do("type NickName Taken");
                Play.Do("click CreateCharacter_Create");

                Assert.Contains("That name is taken", Play.Do("show ObtainTips"));
                Assert.True(Play.Shown("CreateCharacter"));
                Assert.False(Play.Shown("ChangeCharacter"));
            }
            finally
            {
                Play.Stop();
            }
        }
    }
}
