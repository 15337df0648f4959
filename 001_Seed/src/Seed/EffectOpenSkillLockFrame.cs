/*
 * Hosts the "EffectOpenSkillLock" GUI frame, which closes only when the effect asks it to. When
 * the GUI manager calls RegisterEvents, the frame gives EffectOpenSkillLock its DestoryEffect
 * callback, and invoking that callback closes the frame and unregisters it.
 */
namespace Seed
{
    class EffectOpenSkillLockFrame : GUIFrame
    {
        #region Public
        public static EffectOpenSkillLockFrame Instance = null;
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<EffectOpenSkillLockFrame>("EffectOpenSkillLock");
        }
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("EffectOpenSkillLock", false);

        }
        public EffectOpenSkillLockFrame()
        {
        }

        #endregion

        #region Override
        public override void RegisterEvents()
        {
            Instance = this;
            // Plain assignment replaces any earlier callback, so the effect closes only the frame
            // registered most recently.
            EffectOpenSkillLock.Instance.destoryEffectOpen = DestoryEffect;
        }
        public override void UnRegisteEvents()
        {
            Instance = null;
        }
        public override void Start()
        {
            base.Start();
        }
        public override void Update()
        {
            base.Update();
        }
        #endregion

        void DestoryEffect()
        {
            App.game.guiMgr.CloseFrame("EffectOpenSkillLock");
            UnRegister();
        }
    }
}
