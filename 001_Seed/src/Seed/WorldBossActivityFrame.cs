/*
 * Shows a world boss activity panel whose only content is the description passed to Init; the
 * close button closes and unregisters the frame.
 */
namespace Seed
{
    using UnityEngine;

    internal class WorldBossActivityFrame
        : GUIFrame
    {
        public static WorldBossActivityFrame Instance = null;
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<WorldBossActivityFrame>("WorldBossActivity");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("WorldBossActivity");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("WorldBossActivity_Close", new GUIMgr.ButtonEvent(WorldBossActivity_Close));
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("WorldBossActivity_Close");
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }

        void WorldBossActivity_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("WorldBossActivity");
            UnRegister();
        }

        /// <summary>
        /// Sets the panel description through the view singleton; nothing else on the panel
        /// changes.
        /// </summary>
        public void Init(string text)
        {
            WorldBossActivity.Instance.SetDesc(text);
        }
    }
}
