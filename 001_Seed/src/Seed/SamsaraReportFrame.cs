/*
 * Shows the "SamsaraReport" frame, which lists rewards by level. Both the close button and the
 * frame's close event call SamsaraReport_Close, which leaves the Samsara room and starts
 * connecting. Clicks arrive as "netId,state" strings, which SamsaraReport_OnClick parses to move
 * an Open reward to the Get state.
 */
using System;

namespace Seed
{
    class SamsaraReportFrame : GUIFrame
    {
        public static SamsaraReportFrame Instance = null;

        /// <summary>
        /// Registering and showing are separate steps; pass true to show the frame at once.
        /// </summary>
        public static void Register(bool isShow = false) {
            App.game.guiMgr.RegisterFrame<SamsaraReportFrame>("SamsaraReport");
            if (isShow)
                App.game.guiMgr.ShowFrame("SamsaraReport", false);
        }
        public static void UnRegister() {
            App.game.guiMgr.UnRegisterFrame("SamsaraReport", false);
        }

        public override void RegisterEvents() {
            SamsaraReportFrame.Instance = this;
            App.game.guiMgr.RegisterEvent("SamsaraReport_Close", SamsaraReport_Close);
            App.game.guiMgr.RegisterEvent("SamsaraReport_OnClick", SamsaraReport_OnClick);

            // Closing through the GUI manager's close event runs the same leave-and-connect path
            // as the close button.
            App.game.guiMgr.RegisterCloseEvent("SamsaraReport", SamsaraReport_Close);
        }
        public override void UnRegisteEvents() {
            SamsaraReportFrame.Instance = null;
            App.game.guiMgr.UnRegisterEvent("SamsaraReport_Close");
            App.game.guiMgr.UnRegisterEvent("SamsaraReport_OnClick");

            App.game.guiMgr.UnRegisterCloseEvent("SamsaraReport");
        }

        void SamsaraReport_Close(string msg) {
            // Leaves the room first, then calls StartConnect with an empty string.
            MsgSamsara.SendLeaveRoom(true);
            ConnectingFrame.StartConnect(string.Empty);
        }

        void SamsaraReport_OnClick(string msg) {
            // msg holds two comma-separated integers, netId then state. For example, netId 5 with
            // state Open becomes SetState(5, Get), and any other state changes nothing.
            string[] strs = msg.Split(',');
            int netId = int.Parse(strs[0]);
            int state = int.Parse(strs[1]);

            Debuger.Log("SamsaraReport_OnClick : " + netId + "," + state);

            if (state == (int)SamsaraReport.RewardState.Open) {
                SamsaraReport.Instance.SetState(netId, (int)SamsaraReport.RewardState.Get);
            }
        }
        private void CloseFrame() {
            App.game.guiMgr.CloseFrame("SamsaraReport");
            UnRegister();
        }

        public bool isFinish = false;
        float waiting_time = 0;
        public override void Start() {
            base.Start();
        }
        public override void Update() {
            base.Update();
        }

        public void AddReward(int netId, int level, string iconName, string iconBg,int state) {
            // The level number goes in as the only argument of the localized "samsara_level" text
            // before the reward is handed to SamsaraReport.
            SamsaraReport.Instance.AddReward(netId, App.game.multiLangMgr.GetText("samsara_level", new string[] { level.ToString() }), iconName, iconBg,state);
        }
    }
}
