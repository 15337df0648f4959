using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

namespace Seed.Tests
{
    /// <summary>
    /// The player's typed commands against the servers' stand-in, as the README runs them.
    /// </summary>
    static class Play
    {
        static int accounts;

        /// <summary>
        /// Starts the servers' stand-in on free ports (the accounts of those names GMs) and the game in the player, up
        /// to the login dialog.
        /// </summary>
        public static void Start(params string[] gms)
        {
            int webPort = FreePort(), gamePort = FreePort();
            GameServer.Start("127.0.0.1", webPort, gamePort, gms);
            global::Player.Start(AppContext.BaseDirectory);
            global::Player.Run(0.5f);
            SysDef.InitServerUrl("127.0.0.1", webPort.ToString());
        }

        /// <summary>
        /// From the login dialog into the city, with a new account and a new role of the career (of the name given, or a
        /// new one); returns the role's name.
        /// </summary>
        public static string LogInToCity(int career = 1, string name = null)
        {
            name = name ?? "Hero" + Interlocked.Increment(ref accounts) + "x" + Environment.TickCount % 100000;
            Do("type Login_Name " + name);
            Do("type Login_Password secret");
            Do("click LoginAndRegisterDialog_Login");
            RunUntil(() => Shown("DynamicAnnouncement"));
            Do("click DynamicAnnouncement_Close");
            Do("click LoginMain_GameStart");
            RunUntil(() => Shown("CreateCharacter"));
            Do("click CreateCharacter_Tap" + career);
            Do("type NickName " + name);
            Do("click CreateCharacter_Create");
            RunUntil(() => Shown("ChangeCharacter"));
            Do("click ChangeCharacter_GameStart");
            if (!RunUntil(() => Shown("MainCityFunc")))
                throw new InvalidOperationException("the city did not show");
            global::Player.Run(1f);
            return name;
        }

        /// <summary>
        /// A typed command, then the half second of frames the player runs after each; returns what it printed.
        /// </summary>
        public static string Do(string command)
        {
            string printed = global::Player.Command(command);
            global::Player.Run(0.5f);
            return printed;
        }

        /// <summary>
        /// The city's first main task taken in its NPC's talk, done and handed in: its award is taken.
        /// </summary>
        public static void HandInTheFirstTask()
        {
            Do("click TaskRow(Clone)");
            Do("click TaskTalk_Talk");
            Do("click TaskTalk_Talk");
            RunUntil(() => TaskMgr.Instance.GetMainByIndex(0).state == TaskInfo.TaskState.ACCEPT);
            Do("click TaskRow(Clone)");
            Do("click TaskTalk_Talk");
            RunUntil(() => TaskMgr.Instance.GetMainByIndex(0).state == TaskInfo.TaskState.COMPLETE);
            Do("click TaskRow(Clone)");
            Do("click TaskTalk_Talk");
            RunUntil(() => Shown("TaskAward"));
            Do("click TaskAward_GetAward");
        }

        /// <summary>
        /// A GM's "role level N" at the overlay's GM prompt; the promotion screen of a tenth level closed.
        /// </summary>
        public static void GmLevel(int level)
        {
            Do("press GM");
            Do("type input role level " + level);
            Do("click CommonInput_Ensure");
            RunUntil(() => Shown("LevelUp"));
            Do("click levelup_close");
        }

        /// <summary>
        /// From the city's map the first stage entered and fought on auto; true when its accounts show.
        /// </summary>
        public static bool WinTheFirstStage()
        {
            Do("click MainCityFunc_Map");
            Do("click mapItem0");
            Do("click SinglePveMapInfo_Enter");
            RunUntil(() => Shown("joystick"));
            Do("click joystick_Auto");
            return RunUntil(() => Shown("BattleAccounts")) || RunUntil(() => Shown("BattleAccounts"));
        }

        public static bool Shown(string frame)
        {
            GUIFrame shown;
            return App.game.guiMgr.FrameDic.TryGetValue(frame, out shown) && shown.Active;
        }

        public static bool RunUntil(Func<bool> done)
        {
            for (int i = 0; i < 300 && !done(); i++)
                global::Player.Run(global::Player.FrameTime);
            return done();
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Ends the game as a closed process would: its frames are unregistered first, so their static queues and
        /// instances (the tips' queue among them) don't reach the next test class's game, and the event type last
        /// opened (which decides the screen the next event page opens) and the kind of the room last made or joined
        /// (which decides the reward screen after a matched stage) go back to a new process's, and the portal doors'
        /// manager, whose tap listener is the ended game's, is made again.
        /// </summary>
        public static void Stop()
        {
            if (App.game != null)
                App.game.guiMgr.UnRegisterAllFrame();
            ActivityListFrame.activityType = default(gift.ActivityType);
            MsgCounterpart.isSingle = true;
            typeof(PortalMgr).GetField("instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            PlayerLoop.Quit();
            PlayerLoop.Reset();
            Main.UnDestoryedObjects.Clear();
            ObjectContainer.playerObjects.Clear();
            App.game = null;
            App.Instance = null;
        }
    }

    /// <summary>
    /// A test class's fixture: the game logged in to the city once, for all its tests.
    /// </summary>
    public sealed class City : IDisposable
    {
        public readonly string RoleName;

        public City()
        {
            Play.Start();
            RoleName = Play.LogInToCity();
        }

        public void Dispose()
        {
            Play.Stop();
        }
    }
}
