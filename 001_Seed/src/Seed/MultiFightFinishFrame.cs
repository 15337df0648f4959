/*
 * Shows the final results of a chaos multi-fight. InitGUI adds one rank row per report entry to
 * the MultiFightFinish view, marks the local user's row, and then sets the rank sprites. Leaving
 * closes and unregisters the frame before sending the leave request.
 */
namespace Seed
{
    class MultiFightFinishFrame : GUIFrame
    {
        static public MultiFightFinishFrame Instance = null;
        static public void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<MultiFightFinishFrame>("MultiFightFinish");
            if (isShow)
                App.game.guiMgr.ShowFrame("MultiFightFinish");
        }

        static public void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("MultiFightFinish");            
        }

        public override void RegisterEvents()
        {
            Instance = this; 
            App.game.guiMgr.RegisterEvent("MultiFightFinish_Leave", MultiFightFinish_Leave);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("MultiFightFinish_Leave");
        }

        void MultiFightFinish_Leave(string msg)
        {
            App.game.guiMgr.CloseFrame("MultiFightFinish");
            UnRegister();
            MsgPVP.SendChaosLeave();
        }

        /// <summary>
        /// SetRankSprite runs after the loop so that every row exists when sprites are assigned;
        /// SetCurBg is keyed by the local user's role_id.
        /// </summary>
        public void InitGUI(pvp.ChaosFinalReport dataMsg)
        {
            for (int i = 0; i < dataMsg.list.Count; i++)
            {
                MultiFightFinish.Instance.AddMultiRankItem(dataMsg.list[i].role_id, dataMsg.list[i].ranking.ToString(), dataMsg.list[i].nickname, dataMsg.list[i].kills.ToString(), dataMsg.list[i].dead.ToString(), dataMsg.list[i].score.ToString(), dataMsg.list[i].@in);
                if (dataMsg.list[i].role_id == App.game.localUserData.UserID)
                    MultiFightFinish.Instance.SetCurBg(dataMsg.list[i].role_id);                
            }
            MultiFightFinish.Instance.SetRankSprite();
        }
    }
}
