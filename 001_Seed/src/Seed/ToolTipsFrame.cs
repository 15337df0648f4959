/*
 * Runs the tooltip frame. Register only registers it and does not show it. The close button and
 * the manager's close event both go through tooltips_close, which closes and unregisters the
 * frame, and event teardown also destroys the tooltip objects through ToolTipsMgr.
 */
using UnityEngine;

namespace Seed
{
    class ToolTipsFrame : GUIFrame
    {
        // use Singleton
        public static ToolTipsFrame Instance=null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<ToolTipsFrame>("ToolTips");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("ToolTips", false);
        }
        
        public override void RegisterEvents()
        {
            Instance = this;       
            App.game.guiMgr.RegisterEvent("tooltips_close", tooltips_close);
            // The same handler serves the close button and the manager's close event, so both
            // paths close the frame the same way.
            App.game.guiMgr.RegisterCloseEvent("ToolTips", tooltips_close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("tooltips_close");
            App.game.guiMgr.UnRegisterCloseEvent("ToolTips");
            // Tooltip objects are destroyed during event teardown, after Instance is cleared and
            // both events are removed.
            ToolTipsMgr.DestoryToolTips();
        }

        private void CloseDialog()
        {
            App.game.guiMgr.CloseFrame ("ToolTips");
            UnRegister();
        }

        public override void Start()
        {
            base.Start();

        }

        public override void Update()
        {
            base.Update();
        }
        
        public void tooltips_close(string msg)
        {
            // Closes and unregisters the frame first and only then writes the debug log.
            CloseDialog();
            Debuger.Log("tooltips_close");
        }
    }
}
