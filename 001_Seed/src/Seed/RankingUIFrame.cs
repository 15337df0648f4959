/*
 * Ranking screen frame registered as "RankingUI". Six tab buttons each ask the server for one
 * ranking type's model, and the details button asks for the full ranking of whichever tab the
 * RankingUI view has selected. Closing does not close the frame directly. It calls
 * CommonTools.ReturnToVillage instead.
 */
using Seed;
using UnityEngine;
using System.Runtime.CompilerServices;

namespace Seed
{
    class RankingUIFrame : GUIFrame
    {
        public RankingUIFrame()
        {

        }

        public static RankingUIFrame Instance = null;

        public ranking.RankingType nowType;

        /// <summary>
        /// With isopen true, the frame is also shown right after it is registered; by default it is
        /// only registered.
        /// </summary>
        public static void Register(bool isopen = false)
        {
            App.game.guiMgr.RegisterFrame<RankingUIFrame>("RankingUI");
            if (isopen)
                App.game.guiMgr.ShowFrame("RankingUI");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("RankingUI");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("RankingUI_Close", RankingUI_Close);
            App.game.guiMgr.RegisterEvent("RankingUI_Details", RankingUI_Details);

            App.game.guiMgr.RegisterEvent("Ranking1", Ranking1);
            App.game.guiMgr.RegisterEvent("Ranking2", Ranking2);
            App.game.guiMgr.RegisterEvent("Ranking3", Ranking3);
            App.game.guiMgr.RegisterEvent("Ranking4", Ranking4);
            App.game.guiMgr.RegisterEvent("Ranking5", Ranking5);
            App.game.guiMgr.RegisterEvent("Ranking6", Ranking6);

            // A window-level close goes to the same handler as the close button.
            App.game.guiMgr.RegisterCloseEvent("RankingUI", RankingUI_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("RankingUI_Close");
            App.game.guiMgr.UnRegisterEvent("RankingUI_Details");

            App.game.guiMgr.UnRegisterEvent("Ranking1");
            App.game.guiMgr.UnRegisterEvent("Ranking2");
            App.game.guiMgr.UnRegisterEvent("Ranking3");
            App.game.guiMgr.UnRegisterEvent("Ranking4");
            App.game.guiMgr.UnRegisterEvent("Ranking5");
            App.game.guiMgr.UnRegisterEvent("Ranking6");

            App.game.guiMgr.UnRegisterCloseEvent("RankingUI");
        }

        public override void Start()
        {
            base.Start();

        }

        public override void Update()
        {
            base.Update();
        }

        private void RankingUI_Close(string msg)
        {
            // Leaves the screen by returning to the village with argument 0 rather than closing
            // this frame itself.
            CommonTools.ReturnToVillage(0);
        }

        private void RankingUI_Details(string msg)
        {
            // Tab indexes 0..5 map to the ranking types in the same order as the
            // Ranking1..Ranking6 handlers; any other index sends nothing.
            int type = RankingUI.Instance.uiTapGroup.GetCurrentTab();

            switch (type)
            {
                case 0:
                    MsgRank.SendFindRankingByType(ranking.RankingType.LEVEL);
                    break;
                case 1:
                    MsgRank.SendFindRankingByType(ranking.RankingType.ROLECOMBAT);
                    break;
                case 2:
                    MsgRank.SendFindRankingByType(ranking.RankingType.RTMARS);
                    break;
                case 3:
                    MsgRank.SendFindRankingByType(ranking.RankingType.PETCOMBAT);
                    break;
                case 4:
                    MsgRank.SendFindRankingByType(ranking.RankingType.RTACTIVITY);
                    break;
                case 5:
                    MsgRank.SendFindRankingByType(ranking.RankingType.SINGLEMATCH);
                    break;
            }

        }

        /// <summary>
        /// Ranking1..Ranking6 ignore msg and each request the model of one fixed type: LEVEL,
        /// ROLECOMBAT, RTMARS, PETCOMBAT, RTACTIVITY, SINGLEMATCH.
        /// </summary>
        private void Ranking1(string msg)
        {
            MsgRank.SendRankingModel(ranking.RankingType.LEVEL);
        }

        private void Ranking2(string msg)
        {
            MsgRank.SendRankingModel(ranking.RankingType.ROLECOMBAT);
        }

        private void Ranking3(string msg)
        {
            MsgRank.SendRankingModel(ranking.RankingType.RTMARS);
        }

        private void Ranking4(string msg)
        {
            MsgRank.SendRankingModel(ranking.RankingType.PETCOMBAT);
        }

        private void Ranking5(string msg)
        {
            MsgRank.SendRankingModel(ranking.RankingType.RTACTIVITY);
        }

        private void Ranking6(string msg)
        {
            MsgRank.SendRankingModel(ranking.RankingType.SINGLEMATCH);
        }
    }
}
