using System.Linq;
using UnityEngine;
using Xunit;

namespace Seed.Tests
{
    public class CityTests : IClassFixture<City>
    {
        // The city's joystick held up and to the right moves the role (MainCityFuncFrame's own control, through
        // ActorAction and the move state); letting go stops it where it walked to.
        [Fact]
        public void HoldingTheJoystickMovesTheRole()
        {
            PlayerObject role = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            Vector3 from = role.Position;

            Assert.Equal("held joystick at (30, 40) for 1s", global::Player.Command("hold joystick 30 40 1"));
            Vector3 to = role.Position;
            global::Player.Run(0.5f);

            Assert.True((to - from).magnitude > 2f);
            Assert.True(to.z - from.z > to.x - from.x);
            Assert.True((role.Position - to).magnitude < 0.2f);
        }
    

        // The city's roles from the server: the two others are made as the client makes roles, their names and levels
        // over them (the ActorItem text meshes the player's show reads), and the one the server walks stops where
        // the server's stop puts it.
        [Fact]
        public void OtherRolesShowWithTheirNamesAndWalk()
        {
            PlayerObject rowan = ObjectContainer.GetPlayerObject(5001);
            Assert.Contains("playerName: Rowan\nplayerLevel: Lv.1", Texts(rowan.actorItem));
            Assert.Contains("playerName: Iris", Texts(ObjectContainer.GetPlayerObject(5002).actorItem));
            Assert.True(Play.RunUntil(() => (rowan.Position - new Vector3(3f, 0f, 8f)).magnitude < 0.1f));
        }
    

        // The text meshes over an actor, as the player's show prints them (the pooled items' names are not unique).
        static string Texts(ActorItem item)
        {
            return string.Join("\n", item.GetComponentsInChildren<TextMesh>().Select(text => text.name + ": " + text.text));
        }

        // Tapping the city's gate (the NPC maincity_map_portal names) opens the map portal with the two cities;
        // closing it stays, entering the second asks for it and the server's answer loads it, with the city's
        // screens and no other roles; walking into its portal (s_city_info's, 6 units west) leads back.
        [Fact]
        public void APortalTakesTheRoleToTheOtherCityAndBack()
        {
            Play.Do("tap npc_gate#1");
            string portal = Play.Do("show MapPortal");
            Assert.Contains("Item(Clone)/NameLab: Village", portal);
            Assert.Contains("Item(Clone)/NameLab: Camp", portal);
            Play.Do("click MapPortal_Close");
            Assert.False(Play.Shown("MapPortal"));
            Assert.Equal(1, ((NpcSceneState)App.game.sceneMgr.State).MapId);

            Play.Do("tap npc_gate#1");
            Play.Do("click MapPortal_enter#2");
            Assert.True(Play.RunUntil(() => ((NpcSceneState)App.game.sceneMgr.State).MapId == 2 && Play.Shown("MainCityFunc")));
            Assert.Equal("obsidian_yingdi", App.game.sceneMgr.State.GetSceneName());
            Assert.True(Play.RunUntil(() => ObjectContainer.GetPlayerObject(App.game.localUserData.UserID) != null));
            Assert.Null(ObjectContainer.GetPlayerObject(5001));

            global::Player.Command("hold joystick -40 28 2");
            Assert.True(Play.RunUntil(() => ((NpcSceneState)App.game.sceneMgr.State).MapId == 1 && ObjectContainer.GetPlayerObject(5001) != null));
        }

        // Entering the city the client asks for its rooms and builds a door for each (the first trial's, Ayla's and
        // Bram's), its master's name and the trial's over it; Bram's is full and entering it is refused, Ayla's takes
        // the role into her room.
        [Fact]
        public void APortalDoorTakesTheRoleIntoItsRoom()
        {
            Assert.True(Play.RunUntil(() => PortalMgr.Instance.doorObjects.Count == 2));
            Assert.Contains("playerName: Ayla\nplayerLevel: Lv.12\ncustomName: Shadow trial", Play.Do("show " + PortalMgr.Instance.doorUIs[0].name));
            Play.Do("tap " + PortalMgr.Instance.doorObjects[1].name);
            Play.Do("click PortalDoor_enter");
            Assert.True(Play.RunUntil(() => Play.Do("show ObtainTips").Contains("The room is full")));

            Play.Do("tap " + PortalMgr.Instance.doorObjects[0].name);
            Play.Do("click PortalDoor_enter");
            Assert.True(Play.RunUntil(() => Play.Do("show TeamRoom").Contains("roles0/roleName: Ayla")));
            Play.Do("click TeamRoom_close");
        }

        // The masters of the first trial's rooms asked the role for help as it entered the city: the help button lists
        // both, Bram's full room can't be joined, Ayla's takes the role into her room. The list seen, the button is gone.
        [Fact]
        public void TheHelpListTakesTheRoleIntoAnAskingMastersRoom()
        {
            Play.Do("click MainCityFunc_clickHelp");
            Assert.True(Play.RunUntil(() => Play.Do("show HelpList").Contains("name: Bram")));
            Assert.Contains("Item(Clone)/name: Ayla\nCamera/Panel/List/Item(Clone)/level: 12\nCamera/Panel/List/Item(Clone)/title: Shadow trial", Play.Do("show HelpList"));
            Assert.Equal("not clickable Item(Clone)/join#2", Play.Do("click Item(Clone)/join#2"));
            Play.Do("click Item(Clone)/join");
            Assert.True(Play.RunUntil(() => Play.Do("show TeamRoom").Contains("roles0/roleName: Ayla")));
            Play.Do("click TeamRoom_close");

            Assert.StartsWith("no object", Play.Do("click MainCityFunc_clickHelp"));
        }

        // Tapping an NPC talks to it about the task it has for the role: the smith has none yet, the elder gives the
        // main task (its talk's lines, then accepting it at the server); then the smith has the talk the task asks for,
        // which completes it.
        [Fact]
        public void TappingAnNpcOpensItsTalkAndItsChoicesRun()
        {
            Play.Do("tap npc_smith#1");
            Assert.False(Play.Shown("TaskTalk"));

            Play.Do("tap npc_elder#1");
            Assert.Contains("The smith has been asking for you.", Play.Do("show TaskTalk"));
            Play.Do("click TaskTalk_Talk");
            Assert.Contains("I will go and see him.", Play.Do("show TaskTalk"));
            Play.Do("click TaskTalk_Talk");
            Assert.True(Play.RunUntil(() => TaskMgr.Instance.GetMainByIndex(0).state == TaskInfo.TaskState.ACCEPT));

            Play.Do("tap npc_smith#1");
            Assert.Contains("the blade is ready", Play.Do("show TaskTalk"));
            Play.Do("click TaskTalk_Talk");
            Assert.True(Play.RunUntil(() => TaskMgr.Instance.GetMainByIndex(0).state == TaskInfo.TaskState.COMPLETE));
        }
    }
}

namespace Seed.Tests
{
    public class ServerClockTests : IClassFixture<City>
    {
        // The handshake sets the client's clock from the server's; the server-time check (every 5 s) keeps the
        // server's time and passes while the clocks agree, the thread check's answer turns its checking on; a
        // device whose clock runs more than a minute ahead is told so by the check's own message.
        [Fact]
        public void TheClockFollowsTheServerAndAFastClockIsRefused()
        {
            Play.Do("wait 6");
            long now = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Assert.InRange(MsgActivities.currentTime, now - 7, now);
            Assert.InRange((App.game.timeMgr.DtResult.ToUniversalTime() - new System.DateTime(1970, 1, 1)).TotalSeconds, now - 3, now + 3);
            Assert.True(App.game.safeMgr.threadDetctionMgr.IsCheck);
            Assert.False(Play.Shown("Disconnect"));

            Play.Do("fast 70");
            Assert.True(Play.RunUntil(() => Play.Shown("Disconnect")));
            Assert.Contains("contents: The device's clock runs ahead of the server's", Play.Do("show Disconnect"));
        }
    }
}

namespace Seed.Tests
{
    /// <summary>
    /// A device on its first run (no print points kept) whose report file holds an error, logged in to the city,
    /// with what the servers' stand-in prints kept.
    /// </summary>
    public sealed class FirstRun : System.IDisposable
    {
        readonly System.IO.TextWriter console = System.Console.Out;
        public readonly System.IO.StringWriter Printed = new System.IO.StringWriter();

        public FirstRun()
        {
            System.Console.SetOut(System.IO.TextWriter.Synchronized(Printed));
            Application.persistentDataPath = System.IO.Path.Combine(System.AppContext.BaseDirectory, "persistent");
            PlayerPrefs.SetString("print_point", string.Empty);
            PlayerPrefs.SetString("print_role", string.Empty);
            // The two reports' logics are made once a process; a game started before in this one holds them.
            foreach (System.Type logic in new[] { typeof(PrintPointLogic), typeof(StatisticsLogic) })
                logic.GetField("instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            Play.Start();
            UnityEngine.Debug.LogError("an error the report file keeps");
            Play.LogInToCity();
        }

        public void Dispose()
        {
            Play.Stop();
            System.Console.SetOut(console);
            System.IO.File.Delete(Log.Instance.FilePath);
        }
    }

    public class UploadTests : IClassFixture<FirstRun>
    {
        readonly FirstRun run;

        public UploadTests(FirstRun run)
        {
            this.run = run;
        }

        // Entering the game uploads the report file, which holds an error; within the print points' 30 s the login's
        // four points go to the web stand-in; within the statistics' 60 s the city's counted buttons go to the game
        // server, how often each was pressed.
        [Fact]
        public void ThePrintPointsTheLogAndThePageViewsReachTheServers()
        {
            Play.Do("click MainCityFunc_ShowSeting");
            Play.Do("click MainCityFunc_CloseSeting");
            Play.Do("click MainCityFunc_ShowSeting");
            Play.Do("fast 55");
            Assert.True(Play.RunUntil(() => run.Printed.ToString().Contains("SharedPageView\n") && run.Printed.ToString().Contains("http POST /printpoint")));

            string printed = run.Printed.ToString();
            Assert.Contains("http POST /studio/Upload\n  action: level upload\n  file: file\n  file (log.xml): <log>", printed);
            Assert.Contains("an error the report file keeps", printed);
            Assert.Matches("http POST /printpoint\n  duid: .*\n  data: {\"public\":{\"1\":\"[0-9]+\",\"2\":\"[0-9]+\",\"3\":\"[0-9]+\",\"4\":\"[0-9]+\"}}", printed);
            Assert.Contains("  MainCityFunc_ShowSeting,: 2\n  MainCityFunc_CloseSeting,: 1\n", printed);
        }
    }
}
