/*
 * Registers the pet skill-upgrade popup under the key "PetSkillUp" and binds its background, close
 * and upgrade events through guiMgr. Instance is set in RegisterEvents and cleared in
 * UnRegisteEvents. The background click, the close button and a generic close all close the frame
 * and then unregister it.
 */
using UnityEngine;

namespace Seed
{
    class PetSkillUpFrame : GUIFrame
    {
        #region 变量
        
        private int skillIndex;
        
        private bool hasEnoughMoney;
        private bool hasEnoughEssence;
        #endregion

        #region 函数
        public static PetSkillUpFrame Instance = null;
        static public void Register()
        {
            App.game.guiMgr.RegisterFrame<PetSkillUpFrame>("PetSkillUp");
        }

        static public void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PetSkillUp");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("PetSkillUp_ClickBg", this.PetSkillUp_ClickBg);
            App.game.guiMgr.RegisterEvent("PetSkillUp_Close", this.PetSkillUp_Close);
            App.game.guiMgr.RegisterEvent("PetSkillUp_Up", this.PetSkillUp_Up);

            // A generic close is routed to PetSkillUp_Close, so it behaves like the close button.
            App.game.guiMgr.RegisterCloseEvent("PetSkillUp", this.PetSkillUp_Close);
        }

        public override void UnRegisteEvents()
        {
            // Clearing Instance first means code that checks it sees the frame as gone while its
            // events are being removed.
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("PetSkillUp_ClickBg");
            App.game.guiMgr.UnRegisterEvent("PetSkillUp_Close");
            App.game.guiMgr.UnRegisterEvent("PetSkillUp_Up");

            App.game.guiMgr.UnRegisterCloseEvent("PetSkillUp");
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }

        private void PetSkillUp_ClickBg(string msg)
        {
            // The frame is unregistered right after closing, so Register must run again before the
            // next ShowFrame.
            App.game.guiMgr.CloseFrame("PetSkillUp");
            UnRegister();
        }

        private void PetSkillUp_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("PetSkillUp");
            UnRegister();
        }

        private void PetSkillUp_Up(string msg)
        {
        }
        #endregion

        #region 自定义函数
        public void Init(int index)
        {
        }

        public void UpdateInfo()
        {
        }

        public void ResponseUp()
        {
        }
        #endregion
    }
}
