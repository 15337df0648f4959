/*
 * Ranking window frame registered under "Ranking". A tab click passes its index from the message
 * to RankMgr.Instance.SelectTag, and the close button or a window close shuts and unregisters the
 * frame. Unregistering the events also calls RankMgr.DestoryRankMgr, so the rank manager is torn
 * down with this frame.
 */
using Seed;
using UnityEngine;
using System.Runtime.CompilerServices;

namespace Seed
{
    class RankFrame : GUIFrame
    {

        public static RankFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<RankFrame>("Ranking");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Ranking");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Rank_close", Rank_close);
            App.game.guiMgr.RegisterEvent("Rank_ClickTag", Rank_ClickTag);

            // Sends a window-level close to the same handler as the close button.
            App.game.guiMgr.RegisterCloseEvent("Ranking", Rank_close);
        }


        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Rank_close");
            App.game.guiMgr.UnRegisterEvent("Rank_ClickTag");

            App.game.guiMgr.UnRegisterCloseEvent("Ranking");

            RankMgr.DestoryRankMgr();
        }

        public override void Start()
        {
            base.Start();

        }

        public override void Update()
        {
            base.Update();
        }

        private void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("Ranking");
            UnRegister();
        }

        private void Rank_close(string msg)
        {
            CloseDialog();
        }

        private void Rank_ClickTag(string msg)
        {
            // msg must be integer text; int.Parse throws otherwise.
            RankMgr.Instance.SelectTag(int.Parse(msg));
        }
    }
}
