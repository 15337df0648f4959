/*
 * Registers the chaos-fight death screen. Its one event, MultifightDead_Leave, only sends the
 * leave request and neither closes nor unregisters the frame.
 */
using UnityEngine;

namespace Seed
{
    class MultifightDeadFrame : GUIFrame
    {
        static public MultifightDeadFrame Instance = null;
        static public void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<MultifightDeadFrame>("MultifightDead");
            if (isShow)
                App.game.guiMgr.ShowFrame("MultifightDead");
        }

        static public void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("MultifightDead");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("MultifightDead_Leave", MultiFightDead_Leave);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("MultifightDead_Leave");
        }

        void MultiFightDead_Leave(string msg)
        {
            MsgPVP.SendChaosLeave();
        }
    }
}
