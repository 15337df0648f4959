using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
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
                Stop();
            }
        }

        // The way in: the account login over the web, the server list, the socket handshake and account login,
        // an empty role list, role creation and entering the game, which ends in the city.
        [Fact]
        public void LoginMakesARoleAndEntersTheCity()
        {
            try
            {
                int webPort = FreePort(), gamePort = FreePort();
                GameServer.Start("127.0.0.1", webPort, gamePort);
                global::Player.Start(AppContext.BaseDirectory);
                global::Player.Run(0.5f);
                SysDef.InitServerUrl("127.0.0.1", webPort.ToString());

                Do("type Login_Name hero");
                Do("type Login_Password secret");
                Do("click LoginAndRegisterDialog_Login");
                global::Player.Run(2f);
                Assert.True(Shown("DynamicAnnouncement"));
                Do("click DynamicAnnouncement_Close");
                Do("click LoginMain_GameStart");
                Assert.True(RunUntil(() => Shown("CreateCharacter")));
                Do("click CreateCharacter_Tap1");
                Do("type NickName Hero");
                Do("click CreateCharacter_Create");
                Assert.True(RunUntil(() => Shown("ChangeCharacter")));
                Do("click ChangeCharacter_GameStart");

                Assert.True(RunUntil(() => Shown("MainCityFunc")));
                Assert.Equal("Hero", App.game.localUserData.Nickname);
            }
            finally
            {
                Stop();
            }
        }

        // A typed command, then the half second of frames the player runs after each.
        static void Do(string command)
        {
            global::Player.Command(command);
            global::Player.Run(0.5f);
        }

        static bool Shown(string frame)
        {
            GUIFrame shown;
            return App.game.guiMgr.FrameDic.TryGetValue(frame, out shown) && shown.Active;
        }

        static bool RunUntil(Func<bool> done)
        {
            for (int i = 0; i < 300 && !done(); i++)
                global::Player.Run(global::Player.FrameTime);
            return done();
        }

        static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static void Stop()
        {
            PlayerLoop.Quit();
            PlayerLoop.Reset();
            Main.UnDestoryedObjects.Clear();
            App.game = null;
            App.Instance = null;
        }
    }
}
