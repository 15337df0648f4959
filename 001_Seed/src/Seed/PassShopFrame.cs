/*
 * Routes the pass shop view's button events to PassShopMgr, the PassShop view and MsgPass, and
 * closes and unregisters the frame when it is closed. RegisterEvents publishes the instance and
 * binds each event name to a handler, and UnRegisteEvents clears the instance and removes the same
 * names, so the two lists must stay in step. A refresh takes two steps: PassShop_Update hands it
 * to PassShopMgr.PayUpdate, and the confirm or cancel event then either sends the reset request or
 * hides the refresh tip.
 */
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The pass shop: six goods bought with the pass currency, and a paid refresh of the goods.
    /// PassShopMgr fills the PassShop view; a good's buttons carry its index as the tag.
    /// </summary>
    class PassShopFrame : GUIFrame
    {
        /// <summary>
        /// Set while the frame's events are registered and null otherwise.
        /// </summary>
        public static PassShopFrame Instance = null;
        
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PassShopFrame>("PassShop");
        }
        
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PassShop", false);
        }
        
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("PassShop_Close", PassShop_Close);
            App.game.guiMgr.RegisterEvent("PassShop_Buy", PassShop_Buy);
            App.game.guiMgr.RegisterEvent("PassShop_Tips", PassShop_Tips);
            App.game.guiMgr.RegisterEvent("PassShop_Update", PassShop_Update);
            App.game.guiMgr.RegisterEvent("PassShop_SureUpdate", PassShop_SureUpdate);
            App.game.guiMgr.RegisterEvent("PassShop_CancelUpdate", PassShop_CancelUpdate);
            // The frame's own close event is bound to the same handler as the close button, so
            // both paths close the frame and unregister it.
            App.game.guiMgr.RegisterCloseEvent("PassShop", PassShop_Close);
        }
        
        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("PassShop_Close");
            App.game.guiMgr.UnRegisterEvent("PassShop_Buy");
            App.game.guiMgr.UnRegisterEvent("PassShop_Tips");
            App.game.guiMgr.UnRegisterEvent("PassShop_Update");
            App.game.guiMgr.UnRegisterEvent("PassShop_SureUpdate");
            App.game.guiMgr.UnRegisterEvent("PassShop_CancelUpdate");
            App.game.guiMgr.UnRegisterCloseEvent("PassShop");
        }
        
        private void PassShop_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("PassShop");
            UnRegister();
        }
        
        private void PassShop_Buy(string msg)
        {
            // msg is the good's index from the button tag; int.Parse throws on a tag that is not a
            // number.
            PassShopMgr.Instance.TryBuy(int.Parse(msg));
        }
        
        private void PassShop_Tips(string msg)
        {
            // Same index as for buying, here used to show that good's tooltip.
            PassShopMgr.Instance.ShowTooltips(int.Parse(msg));
        }
        
        private void PassShop_Update(string msg)
        {
            PassShopMgr.Instance.PayUpdate();
        }
        
        private void PassShop_SureUpdate(string msg)
        {
            // The confirmed refresh only sends the reset request; nothing in this frame changes
            // the view.
            MsgPass.SendResetShop();
        }
        
        private void PassShop_CancelUpdate(string msg)
        {
            // Cancelling only hides the refresh tip and sends nothing.
            PassShop.Instance.ShowUpdateTip(false);
        }
    }
}
