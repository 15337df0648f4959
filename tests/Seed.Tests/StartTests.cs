using System;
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
                PlayerLoop.Quit();
                PlayerLoop.Reset();
                Main.UnDestoryedObjects.Clear();
                App.game = null;
                App.Instance = null;
            }
        }
    }
}
