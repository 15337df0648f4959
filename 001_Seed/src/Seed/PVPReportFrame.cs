/*
 * Fills the end-of-match PVP scoreboard on the PVPReport view. Callers go through Instance to add
 * each player with AddUser and to set the result with IsWin, where groupId 0 or 1 picks the team.
 * Confirming sends a leave-room message and starts the connecting flow; the frame does not close
 * itself here.
 */
using System;

namespace Seed
{
    internal class PVPReportFrame : GUIFrame
    {
        public static PVPReportFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame <PVPReportFrame>("PVPReport");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PVPReport", false);
        }

        public override void RegisterEvents()
        {
            PVPReportFrame.Instance = this;
            App.game.guiMgr.RegisterEvent("PVPReport_Ensure", new GUIMgr.ButtonEvent(this.PVPReport_Ensure));
        }

        public override void UnRegisteEvents()
        {
            PVPReportFrame.Instance = null;
            App.game.guiMgr.UnRegisterEvent("PVPReport_Ensure");
        }

        private void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("PVPReport");
            PVPReportFrame.UnRegister();
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }

        private void PVPReport_Ensure(string msg)
        {
            MsgPVP.SendLeaveRoom();
            // Unlike the other report frames, this handler neither closes nor unregisters the
            // frame.
            ConnectingFrame.StartConnect(string.Empty);
        }

        /// <summary>
        /// groupId must be 0 or 1, because 1 - groupId selects the other team. This team gets state
        /// 1 for a win or 2 for a loss, and the other team gets 0.
        /// </summary>
        public void IsWin(int groupId, bool isWin)
        {
            PVPReport.Instance.IsWin(isWin);
            PVPReport.Instance.pvpteams[groupId].SetWinState(isWin ? 1 : 2);
            PVPReport.Instance.pvpteams[1 - groupId].SetWinState(0);
        }

        public void AddUser(int groupId, int id, string name, int killnum, int killednum, int score, int cups, bool ismyself, bool thelastone = false)
        {
            // GetLeagueIcon returns a comma-separated string built from score, and only its first
            // entry is used as the icon; cups is passed on separately.
            string[] leagueIcon = CommonTools.GetLeagueIcon(score).Split(new char[]
            {
                ','
            });
            PVPReport.Instance.pvpteams[groupId].AddUser(id, name, killnum, killednum, leagueIcon[0], score, cups, ismyself, thelastone);
        }
    }
}
