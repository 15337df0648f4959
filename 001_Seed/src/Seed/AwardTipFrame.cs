/*
 * Registers a frame named "AwardTip" whose close button and close event both close and unregister
 * it. The static Instance refers to the frame only while its events are registered, and Start and
 * Update add nothing to the base behaviour.
 */
namespace Seed
{
    using UnityEngine;

    internal class AwardTipFrame : GUIFrame
    {
        public static AwardTipFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<AwardTipFrame>("AwardTip");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("AwardTip_Close", new GUIMgr.ButtonEvent(this.AwardTip_Close));
            App.game.guiMgr.RegisterCloseEvent("AwardTip", new GUIMgr.ButtonEvent(this.AwardTip_Close));
        }

        /// <summary>
        /// The frame is closed before it is unregistered, and the frame's close event shares this
        /// handler.
        /// </summary>
        private void AwardTip_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("AwardTip");
            UnRegister();
        }

        public override void Start()
        {
            base.Start();
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("AwardTip_Close");
            App.game.guiMgr.UnRegisterCloseEvent("AwardTip");
        }

        public override void Update()
        {
            base.Update();
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("AwardTip", false);
        }
    }
}
