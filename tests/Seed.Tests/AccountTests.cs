using System;
using System.Net.Http;
using UnityEngine;
using Xunit;

namespace Seed.Tests
{
    public class AccountTests
    {
        static string NewName(string prefix)
        {
            return prefix + Environment.TickCount % 1000000;
        }

        // The register page's account is made over the web and logged in at once: the server list follows.
        [Fact]
        public void ARegisteredAccountLogsIn()
        {
            try
            {
                Play.Start();
                string name = NewName("reg");
                Play.Do("type Register_Name " + name);
                Play.Do("type Register_Password1 secret");
                Play.Do("type Register_Password2 secret");
                Play.Do("click LoginAndRegisterDialog_Register");

                Assert.True(Play.RunUntil(() => Play.Shown("DynamicAnnouncement")));
                Assert.False(Play.Shown("LoginAndRegisterDialog"));
                Assert.Equal(name, PlayerPrefs.GetString("save_username"));
                Assert.Contains("serverNameLab: Local", Play.Do("show LoginMainUI"));
            }
            finally
            {
                Play.Stop();
            }
        }

        // Quick join gets the device's guest account from the web, and the game goes on to the servers.
        [Fact]
        public void QuickJoinGoesOnWithAGuestAccount()
        {
            try
            {
                Play.Start();
                Play.Do("click LoginAndRegisterDialog_Shortcut");

                Assert.True(Play.RunUntil(() => Play.Shown("DynamicAnnouncement")));
                Assert.True(SysDef.Account_Id > 0);
                Play.Do("click DynamicAnnouncement_Close");
                Play.Do("click LoginMain_GameStart");
                Assert.True(Play.RunUntil(() => Play.Shown("CreateCharacter") || Play.Shown("ChangeCharacter")));
            }
            finally
            {
                Play.Stop();
            }
        }

        // A name registered before, a wrong password and empty fields each end in the login's own message,
        // and the dialog stays; its Quit ends the game.
        [Fact]
        public void RefusedLoginsShowTheirMessage()
        {
            try
            {
                Play.Start();
                string name = NewName("taken");
                new HttpClient().GetStringAsync(SysDef.HTTP_REGISTER_SERVER_URL + "username=" + name + "&password=secret").Wait();

                Play.Do("type Register_Name " + name);
                Play.Do("type Register_Password1 other");
                Play.Do("type Register_Password2 other");
                Play.Do("click LoginAndRegisterDialog_Register");
                Assert.True(Play.RunUntil(() => Play.Shown("CommonDialog")));
                Assert.Contains("Text: Could not log in", Play.Do("show CommonDialog"));
                Play.Do("click CommonDialog_close");

                Play.Do("type Login_Name " + name);
                Play.Do("type Login_Password wrong");
                Play.Do("click LoginAndRegisterDialog_Login");
                Assert.True(Play.RunUntil(() => Play.Shown("CommonDialog")));
                Assert.Contains("Text: Could not log in", Play.Do("show CommonDialog"));
                Play.Do("click CommonDialog_close");

                Play.Do("type Login_Password");
                Play.Do("click LoginAndRegisterDialog_Login");
                Assert.Contains("Text: Enter a password", Play.Do("show CommonDialog"));
                Play.Do("click CommonDialog_close");

                Play.Do("type Login_Name");
                Play.Do("click LoginAndRegisterDialog_Login");
                Assert.Contains("Text: Enter an account name", Play.Do("show CommonDialog"));
                Assert.True(Play.Shown("LoginAndRegisterDialog"));
                Play.Do("click CommonDialog_close");
                Play.Do("click LoginAndRegisterDialog_Quit");
                Assert.True(PlayerLoop.QuitRequested);
            }
            finally
            {
                Play.Stop();
            }
        }

        // The partition list's history entry stands on the login screen; the server screen lists the
        // history and both servers, and the second one chosen there is the one entered. The web's two
        // announcements stand as banners, and the picture's arrows step from the first to the second and back.
        [Fact]
        public void TheSecondServerIsEnteredAndBothAnnouncementsShow()
        {
            try
            {
                Play.Start();
                Play.Do("type Login_Name " + NewName("srv"));
                Play.Do("type Login_Password secret");
                Play.Do("click LoginAndRegisterDialog_Login");
                Assert.True(Play.RunUntil(() => DynamicAnnouncement.Instance != null && DynamicAnnouncement.Instance.textureIds.Count == 2));
                string shown = Play.Do("show DynamicAnnouncement");
                Assert.Contains("Title: Welcome", shown);
                Assert.Contains("Title: Weekend event", shown);
                Play.Do("click DynamicAnnouncement_righttIcon");
                Play.Do("click DynamicAnnouncement_Icon");
                Assert.Contains("detail/detailTitle: Weekend event", Play.Do("show DynamicAnnouncement"));
                Play.Do("click DynamicAnnouncement_back");
                Play.Do("click DynamicAnnouncement_leftIcon");
                Play.Do("click DynamicAnnouncement_Icon");
                Assert.Contains("detail/detailTitle: Welcome", Play.Do("show DynamicAnnouncement"));
                Play.Do("click DynamicAnnouncement_Close");

                Assert.Contains("serverNameLab: Local", Play.Do("show LoginMainUI"));
                Play.Do("click LoginMain_SelectServer");
                shown = Play.Do("show ServerUI");
                Assert.Contains("commonlyTra/ServerUI_server(Clone)/nameLab: Local", shown);
                Assert.Contains("recommendTra/ServerUI_server(Clone)/nameLab: Second", shown);
                Play.Do("click ServerUI/recommendTra/ServerUI_server(Clone)");
                Play.Do("click ServerUI_EnterGame");

                Assert.True(Play.RunUntil(() => Play.Shown("CreateCharacter")));
                Assert.Equal("Second", PlayerPrefs.GetString("obsidian_server_name"));
            }
            finally
            {
                Play.Stop();
            }
        }

        // Two roles of one account are listed; the second tab enters the second role; the settings' change
        // of role leads back through the login to the list and into the game with the first; deleting it
        // leaves the list with the second alone.
        [Fact]
        public void TwoRolesAreListedChangedAndOneDeleted()
        {
            try
            {
                Play.Start();
                string name = NewName("rol");
                Play.Do("type Login_Name " + name);
                Play.Do("type Login_Password secret");
                GoToRoles();
                foreach (string role in new[] { name + "a", name + "b" })
                {
                    if (Play.Shown("ChangeCharacter"))
                        Play.Do("click ChangeCharacter_NewActor");
                    Play.Do("click CreateCharacter_Tap1");
                    Play.Do("type NickName " + role);
                    Play.Do("click CreateCharacter_Create");
                    Assert.True(Play.RunUntil(() => Play.Shown("ChangeCharacter")));
                }
                string listed = Play.Do("show ChangeCharacter");
                Assert.Contains("Names0: " + name + "a", listed);
                Assert.Contains("Names1: " + name + "b", listed);
                Play.Do("click ChangeCharacter_Tap2");
                Play.Do("click ChangeCharacter_GameStart");
                Assert.True(Play.RunUntil(() => Play.Shown("MainCityFunc")));
                Assert.Equal(name + "b", App.game.localUserData.Nickname);

                Play.Do("click MainCityFunc_Seting");
                Play.Do("click Seting_Return");
                GoToRoles();
                Play.Do("click ChangeCharacter_Tap1");
                Play.Do("click ChangeCharacter_GameStart");
                Assert.True(Play.RunUntil(() => Play.Shown("MainCityFunc")));
                Assert.Equal(name + "a", App.game.localUserData.Nickname);

                Play.Do("click MainPlayerInfo_Delete");
                Play.Do("click SelectDialog_Choice2");
                GoToRoles();
                listed = Play.Do("show ChangeCharacter");
                Assert.Contains("Names0: " + name + "b", listed);
                Assert.DoesNotContain(name + "a", listed);
            }
            finally
            {
                Play.Stop();
            }
        }

        // From the login dialog (its fields already filled) to the role screens.
        static void GoToRoles()
        {
            Assert.True(Play.RunUntil(() => Play.Shown("LoginAndRegisterDialog")));
            Play.Do("click LoginAndRegisterDialog_Login");
            Assert.True(Play.RunUntil(() => Play.Shown("DynamicAnnouncement")));
            Play.Do("click DynamicAnnouncement_Close");
            Play.Do("click LoginMain_GameStart");
            Assert.True(Play.RunUntil(() => Play.Shown("CreateCharacter") || Play.Shown("ChangeCharacter")));
        }

        // The ping goes out when the game's timer runs down and the answer sets the timer again; when the
        // server drops the connection the disconnect screen shows, and its button leads through the login
        // and the handshake back into the city with the same role.
        [Fact]
        public void TheGameReconnectsAfterTheServerDropsIt()
        {
            try
            {
                Play.Start();
                string name = Play.LogInToCity();
                SockError.WaitPingTime = 0f;
                Assert.True(Play.RunUntil(() => SockError.IsPingTime));
                Assert.True(Play.RunUntil(() => !SockError.IsPingTime));
                Assert.True(SockError.WaitPingTime > 20f);

                GameServer.DropSessions();
                Assert.True(Play.RunUntil(() => Play.Shown("Disconnect")));
                Assert.Contains("contents: The connection to the server was lost", Play.Do("show Disconnect"));
                Play.Do("click Disconnect_Ensure");
                GoToRoles();
                Play.Do("click ChangeCharacter_GameStart");

                Assert.True(Play.RunUntil(() => Play.Shown("MainCityFunc")));
                Assert.Equal(name, App.game.localUserData.Nickname);
            }
            finally
            {
                Play.Stop();
            }
        }
    }

    public class AccountCityTests : IClassFixture<City>
    {
        // The settings' password path asks for the bind info and opens the password screen; two different
        // entries are refused by the screen itself, two equal ones are set and shown, and the screen opened
        // again offers to change the password.
        [Fact]
        public void APasswordIsBoundFromTheSettings()
        {
            Play.Do("click MainCityFunc_Seting");
            Play.Do("click Seting_PassWord");
            Assert.True(Play.RunUntil(() => Play.Shown("SetPassWord")));
            string shown = Play.Do("show SetPassWord");
            Assert.Contains("accountID: " + SysDef.Account_Id, shown);
            Assert.Contains("passWordShow1: Set a password", shown);
            Play.Do("type passWord1 abc");
            Play.Do("type passWord2 abd");
            Play.Do("click SetPassWord_set");
            Assert.Contains("The two passwords differ", Play.Do("show ObtainTips"));
            Play.Do("type passWord2 abc");
            Play.Do("click SetPassWord_set");
            Assert.True(Play.RunUntil(() => Play.Do("show SetPassWord").Contains("finalWord: abc")));

            Play.Do("click SetPassWord_close");
            Play.Do("click MainCityFunc_Seting");
            Play.Do("click Seting_PassWord");
            Assert.True(Play.RunUntil(() => Play.Shown("SetPassWord")));
            Assert.Contains("passWordShow1: Change the password", Play.Do("show SetPassWord"));
            Play.Do("click SetPassWord_close");
        }

        // The announcement package's answer opens the announcements with both entries.
        [Fact]
        public void TheGameServersAnnouncementsShow()
        {
            MsgAnnouncement.SendGetAnnouncement();

            Assert.True(Play.RunUntil(() => DynamicAnnouncement.Instance != null && DynamicAnnouncement.Instance.textureIds.Count == 2));
            string shown = Play.Do("show DynamicAnnouncement");
            Assert.Contains("Title: Welcome", shown);
            Assert.Contains("Title: Weekend event", shown);
            Play.Do("click DynamicAnnouncement_Close");
        }
    }
}
