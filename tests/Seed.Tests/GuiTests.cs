using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Seed.Tests
{
    public class GuiTests
    {
        // GUIMgr started as Game.Start starts it, with the frames' prefabs (panel depths 0 and 2) loadable.
        static TestGame Game()
        {
            TestGame game = new TestGame();
            game.Prefab(GUIFrameID.FrameID_Protocol, "UIPanel", "Body: UIPanel depth=2");
            game.Prefab(GUIFrameID.FrameID_Notice, "UIPanel");
            game.Prefab(GUIFrameID.FrameID_SkipGuide, "UIPanel");
            App.game.resMgr.ReadBundleIdx();
            App.game.guiMgr.Start();
            return game;
        }

        static int[] Depths(string id)
        {
            return System.Array.ConvertAll(App.game.guiMgr.getFrame(id).Root.GetComponentsInChildren<UIPanel>(true), p => p.depth);
        }

        // Register builds the frame on its prefab under the GUI panel and shows it; closing hides it and
        // tells the listeners; unregistering waits for the next Update, then drops the frame and its view.
        [Fact]
        public void FrameIsRegisteredShownClosedAndUnregisteredInOrder()
        {
            using (Game())
            {
                GUIMgr gui = App.game.guiMgr;
                List<string> told = new List<string>();
                gui.RegisterShowFrameListener(id => told.Add("show " + id));
                gui.RegisterCloseFrameListener(id => told.Add("close " + id));

                ProtocolFrame.Register();
                GUIFrame frame = gui.getFrame(GUIFrameID.FrameID_Protocol);
                GameObject root = frame.Root;
                Assert.Same(frame, ProtocolFrame.Instance);
                Assert.True(frame.Active && root.activeSelf);
                Assert.Same(gui.default_panle.transform, root.transform.parent);

                gui.CloseFrame(GUIFrameID.FrameID_Protocol);
                ProtocolFrame.UnRegister();
                Assert.False(frame.Active || root.activeSelf);
                Assert.Same(frame, gui.getFrame(GUIFrameID.FrameID_Protocol));

                gui.Update();
                PlayerLoop.Step(0.02f);
                Assert.Null(gui.getFrame(GUIFrameID.FrameID_Protocol));
                Assert.Null(ProtocolFrame.Instance);
                Assert.True(root == null);
                Assert.Equal(new[] { "show Protocol", "close Protocol" }, told);
            }
        }

        // An event reaches the handler its frame registered on the next Update, and the receivers with
        // it; one nobody handles, or sent while a scene loads, is dropped.
        [Fact]
        public void QueuedEventReachesTheFramesHandlerOnTheNextUpdate()
        {
            using (Game())
            {
                GUIMgr gui = App.game.guiMgr;
                List<string> seen = new List<string>();
                gui.RegisterReceiver((name, msg) => seen.Add(name + " " + msg));
                ProtocolFrame.Register();
                int agreed = 0;
                ProtocolFrame.Instance.ProtocolCallBack = () => agreed++;

                App.game.sceneMgr.GUILoaing = true;
                gui.sendEvnet("Protocol_Agree", "loading");
                App.game.sceneMgr.GUILoaing = false;
                gui.sendEvnet("Nobody_Handles", "x");
                gui.sendEvnet("Protocol_Agree", "ok");
                Assert.Equal(0, agreed);

                gui.Update();
                gui.Update();
                Assert.Equal(1, agreed);
                Assert.Equal(new[] { "Protocol_Agree ok" }, seen);
                Assert.Null(gui.getFrame(GUIFrameID.FrameID_Protocol));
            }
        }

        // Each shown frame's panels go 10 above the highest shown frame, a toppest one to 1000 (which
        // the next ignores); closing takes the offset off again.
        [Fact]
        public void ShownFramesStackTheirPanelDepths()
        {
            using (Game())
            {
                GUIMgr gui = App.game.guiMgr;
                gui.RegisterFrame<ProtocolFrame>(GUIFrameID.FrameID_Protocol);
                gui.RegisterFrame<NoticeFrame>(GUIFrameID.FrameID_Notice);
                gui.RegisterFrame<SkipGuideFrame>(GUIFrameID.FrameID_SkipGuide);

                gui.ShowFrame(GUIFrameID.FrameID_Protocol);
                gui.ShowFrame(GUIFrameID.FrameID_SkipGuide, true);
                gui.ShowFrame(GUIFrameID.FrameID_Notice);
                Assert.Equal(new[] { 10, 12 }, Depths(GUIFrameID.FrameID_Protocol));
                Assert.Equal(new[] { 1000 }, Depths(GUIFrameID.FrameID_SkipGuide));
                Assert.Equal(new[] { 20 }, Depths(GUIFrameID.FrameID_Notice));

                gui.CloseFrame(GUIFrameID.FrameID_Protocol);
                Assert.Equal(new[] { 0, 2 }, Depths(GUIFrameID.FrameID_Protocol));
                gui.ShowFrame(GUIFrameID.FrameID_Protocol);
                Assert.Equal(new[] { 30, 32 }, Depths(GUIFrameID.FrameID_Protocol));
            }
        }
    }
}
