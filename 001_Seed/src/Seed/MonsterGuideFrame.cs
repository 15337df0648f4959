/*
 * Registers the monster guide frame, optionally showing it at once, and on Start points the
 * MonsterGuide view at the scene's main camera. Instance refers to the frame only while its events
 * are registered.
 */
namespace Seed
{
    internal class MonsterGuideFrame : GUIFrame
    {
        public static MonsterGuideFrame Instance = null;

        public MonsterGuideFrame()
        {

        }
        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<MonsterGuideFrame>("MonsterGuide");
            if (isShow)
                App.game.guiMgr.ShowFrame("MonsterGuide");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("MonsterGuide", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
        }

        public override void Start()
        {
            base.Start();
            // Done on every Start, so the view uses whatever main camera the current scene holds.
            MonsterGuide.Instance.uiCamera = App.game.sceneMgr.sceneCamera.MainCamera;
        }

        public override void Update()
        {
            base.Update();
        }
    }
}
