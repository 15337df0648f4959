/*
 * Frame with one button event that passes the skip click to the guide manager to skip the current
 * guide; Instance points at this frame only between RegisterEvents and UnRegisteEvents.
 */
using UnityEngine;

namespace Seed
{
    internal class SkipGuideFrame : GUIFrame
    {
        public static SkipGuideFrame Instance = null;

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("SkipGuide_Skip", SkipGuide_Skip);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("SkipGuide_Skip");
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }

        void SkipGuide_Skip(string msg)
        {
            // The message argument is ignored; the click always targets whichever guide is
            // current.
            App.game.guideMgr.SkipCurrentGuide();
        }
    }
}
