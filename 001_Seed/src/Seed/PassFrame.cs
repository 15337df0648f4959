/*
 * Connects the pass map's buttons to actions: each handler hides a panel on the Pass view, asks
 * PassMgr to act, or sends a request through MsgPass. Resets take three routes. The free button
 * sends the reset at once. The paid button hands over to PassMgr. The confirm button hides the tip
 * and then sends the same reset as the free button. InitEnd raises PassInitFinish once the map is
 * built, and the frame's own handler for that event is empty.
 */
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The pass map (天坛战): stages and boxes on a scrolling map, the resets, the opponent's info
    /// and the entry to the pass shop. PassMgr fills the Pass view.
    /// </summary>
    class PassFrame : GUIFrame
    {
        public static PassFrame Instance = null;
        
        /// <summary>
        /// This only registers the frame; unlike HelpListFrame.Register, it does not show it.
        /// </summary>
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PassFrame>("Pass");
        }
        
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Pass", false);
        }
        
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Pass_Close", Pass_Close);
            App.game.guiMgr.RegisterEvent("Pass_ClickMap", Pass_ClickMap);
            App.game.guiMgr.RegisterEvent("Pass_Attack", Pass_Attack);
            App.game.guiMgr.RegisterEvent("Pass_CloseInfo", Pass_CloseInfo);
            App.game.guiMgr.RegisterEvent("Pass_CloseReward", Pass_CloseReward);
            App.game.guiMgr.RegisterEvent("Pass_FreeReset", Pass_FreeReset);
            App.game.guiMgr.RegisterEvent("Pass_PayReset", Pass_PayReset);
            App.game.guiMgr.RegisterEvent("Pass_SureReset", Pass_SureReset);
            App.game.guiMgr.RegisterEvent("Pass_CancelReset", Pass_CancelReset);
            App.game.guiMgr.RegisterEvent("Pass_Shop", Pass_Shop);
            App.game.guiMgr.RegisterEvent("PassInitFinish", PassInitFinish);
            // The manager's close event also uses Pass_Close, so a close from outside unregisters
            // the frame as well.
            App.game.guiMgr.RegisterCloseEvent("Pass", Pass_Close);
        }
        
        /// <summary>
        /// Every name registered above is removed here, so adding an event means adding it to both
        /// lists.
        /// </summary>
        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Pass_Close");
            App.game.guiMgr.UnRegisterEvent("Pass_ClickMap");
            App.game.guiMgr.UnRegisterEvent("Pass_Attack");
            App.game.guiMgr.UnRegisterEvent("Pass_CloseInfo");
            App.game.guiMgr.UnRegisterEvent("Pass_CloseReward");
            App.game.guiMgr.UnRegisterEvent("Pass_FreeReset");
            App.game.guiMgr.UnRegisterEvent("Pass_PayReset");
            App.game.guiMgr.UnRegisterEvent("Pass_SureReset");
            App.game.guiMgr.UnRegisterEvent("Pass_CancelReset");
            App.game.guiMgr.UnRegisterEvent("Pass_Shop");
            App.game.guiMgr.UnRegisterEvent("PassInitFinish");
            App.game.guiMgr.UnRegisterCloseEvent("Pass");
        }
        
        private void Pass_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("Pass");
            UnRegister();
        }
        
        /// <summary>
        /// A map node's tag is "1" while it can be clicked.
        /// </summary>
        private void Pass_ClickMap(string msg)
        {
            // Any other tag is ignored.
            if (msg == "1")
            {
                PassMgr.Instance.ClickMapButton();
            }
        }
        
        private void Pass_Attack(string msg)
        {
            // The info panel is hidden before the attack request goes out.
            Pass.Instance.ShowPassInfo(false);
            MsgPass.SendCrossAttack();
        }
        
        private void Pass_CloseInfo(string msg)
        {
            Pass.Instance.ShowPassInfo(false);
        }
        
        private void Pass_CloseReward(string msg)
        {
            Pass.Instance.ShowReward(false);
        }
        
        private void Pass_FreeReset(string msg)
        {
            MsgPass.SendResetGate();
        }
        
        private void Pass_PayReset(string msg)
        {
            // Unlike the free reset, the paid reset sends nothing from here; PassMgr decides what
            // follows.
            PassMgr.Instance.PayReset();
        }
        
        private void Pass_SureReset(string msg)
        {
            Pass.Instance.ShowResetTip(false);
            MsgPass.SendResetGate();
        }
        
        private void Pass_CancelReset(string msg)
        {
            Pass.Instance.ShowResetTip(false);
        }
        
        private void Pass_Shop(string msg)
        {
            MsgPass.SendFindShop(true);
        }
        
        // Sent once the map is built, for the guide.
        private void PassInitFinish(string msg)
        {
        }
        
        public void InitEnd()
        {
            // The event is sent with an empty payload; its name alone is the signal.
            App.game.guiMgr.sendEvnet("PassInitFinish", string.Empty);
        }
    }
}
