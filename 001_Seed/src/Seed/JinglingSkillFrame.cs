/*
 * Runs the JinglingSkill popup: the arrow buttons scroll the view by the index in their message,
 * and Config sends a skill selection request. SelectSkillSuccess swaps the button states, stores
 * the new skill in local user data and refreshes the Jingling frame's skill button when that frame
 * is open. The static configskillid carries the requested id from request to success.
 */
namespace Seed
{
    class JinglingSkillFrame : GUIFrame
    {
        /// <summary>
        /// Set while registered; JinglingFrame.Jingling_Skill checks it to avoid opening the popup
        /// twice.
        /// </summary>
        public static JinglingSkillFrame Instance = null;
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<JinglingSkillFrame>("JinglingSkill");
        }
        public static void UnRegister()
        {

            App.game.guiMgr.UnRegisterFrame("JinglingSkill", false);
        }
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("JinglingSkill_LeftArrow", new GUIMgr.ButtonEvent(JinglingSkill_LeftArrow));
            App.game.guiMgr.RegisterEvent("JinglingSkill_RightArrow", new GUIMgr.ButtonEvent(JinglingSkill_RightArrow));
            App.game.guiMgr.RegisterEvent("JinglingSkill_Config", new GUIMgr.ButtonEvent(JinglingSkill_Config));
            App.game.guiMgr.RegisterEvent("JinglingSkill_ClickBg", new GUIMgr.ButtonEvent(JinglingSkill_Close));
        }
        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("JinglingSkill_LeftArrow");
            App.game.guiMgr.UnRegisterEvent("JinglingSkill_RightArrow");
            App.game.guiMgr.UnRegisterEvent("JinglingSkill_Config");
            App.game.guiMgr.UnRegisterEvent("JinglingSkill_ClickBg");
        }
        public override void Start()
        {
            base.Start();
        }
        public override void Update()
        {
            base.Update();
        }
        public void Init()
        {
            
        }

        public void JinglingSkill_LeftArrow(string msg)
        {
            Debuger.Log("JinglingSkill_LeftArrow");
            JinglingSkill.Instance.MoveToLeft(int.Parse(msg));
        }
        public void JinglingSkill_RightArrow(string msg)
        {
            Debuger.Log("JinglingSkill_RightArrow");
            JinglingSkill.Instance.MoveToRight(int.Parse(msg));
        }
        /// <summary>
        /// Last requested skill id; a message that fails to parse leaves it 0.
        /// </summary>
        static public int configskillid;
        public void JinglingSkill_Config(string msg)
        {
            Debuger.Log("JinglingSkill_Config" + msg);
            if (int.TryParse(msg, out configskillid))
            {
                MsgPet.SendSpriteSelectSkill(configskillid);
            }
            
        }
        /// <summary>
        /// Order matters: the new skill is marked Config and the old one, still in mHunjiId, is
        /// marked Select before mHunjiId is overwritten.
        /// </summary>
        public void SelectSkillSuccess()
        {
            Debuger.LogError("SelectSkillSuccess" + configskillid.ToString());
            JinglingSkill.Instance.SetSkillStatus(configskillid, (int)SkillButtonStatus.Config);
            JinglingSkill.Instance.SetSkillStatus(App.game.localUserData.mHunjiId, (int)SkillButtonStatus.Select);
            App.game.localUserData.mHunjiId = configskillid;
            if (JinglingFrame.Instance != null)
            {
                JinglingFrame.Instance.UpdateSkillButton();
            }
        }
        /// <summary>
        /// Bound to the background click; closes the frame, then unregisters it.
        /// </summary>
        public void JinglingSkill_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("JinglingSkill");
            UnRegister();
        }
    }
}
