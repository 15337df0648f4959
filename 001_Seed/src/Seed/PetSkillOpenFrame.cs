/*
 * Binds the pet skill-open popup under the key "PetSkillOpen" and wires its background, close,
 * open and cost-item events through guiMgr. Instance points at the live frame between
 * RegisterEvents and UnRegisteEvents. Every close route, ResponseOpen included, pairs CloseFrame
 * with UnRegister, so the frame must be registered again before it can be shown.
 */
using UnityEngine;

namespace Seed
{
    class PetSkillOpenFrame : GUIFrame
    {
        #region 变量
        
        private int skillIndex;
        private bool isCanStudy;

        private int mCostItemId;
        #endregion

        #region 函数
        /// <summary>
        /// Non-null only while this frame's events are registered. Other code reaches the frame
        /// through this field.
        /// </summary>
        public static PetSkillOpenFrame Instance = null;

        static public void Register()
        {
            App.game.guiMgr.RegisterFrame<PetSkillOpenFrame>("PetSkillOpen");
        }

        static public void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PetSkillOpen");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("PetSkillOpen_ClickBg", this.PetSkillOpen_ClickBg);
            App.game.guiMgr.RegisterEvent("PetSkillOpen_Close", this.PetSkillOpen_Close);
            App.game.guiMgr.RegisterEvent("PetSkillOpen_Open", this.PetSkillOpen_Open);
            App.game.guiMgr.RegisterEvent("PetSkillOpen_ClickItem", this.PetSkillOpen_ClickItem);
            // A generic close goes to PetSkillOpen_Close, giving the same close-and-unregister as
            // the close button.
            App.game.guiMgr.RegisterCloseEvent("PetSkillOpen", this.PetSkillOpen_Close);
        }

        public override void UnRegisteEvents()
        {
            // Each event name removed here must match one registered in RegisterEvents, or its
            // handler stays bound after the frame closes.
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("PetSkillOpen_ClickBg");
            App.game.guiMgr.UnRegisterEvent("PetSkillOpen_Close");
            App.game.guiMgr.UnRegisterEvent("PetSkillOpen_Open");
            App.game.guiMgr.UnRegisterEvent("PetSkillOpen_ClickItem");
            App.game.guiMgr.UnRegisterCloseEvent("PetSkillOpen");
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }

        private void PetSkillOpen_ClickBg(string msg)
        {
            App.game.guiMgr.CloseFrame("PetSkillOpen");
            UnRegister();
        }

        private void PetSkillOpen_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("PetSkillOpen");
            UnRegister();
        }

        private void PetSkillOpen_Open(string msg)
        {
        }

        private void PetSkillOpen_ClickItem(string msg)
        {
            // The tooltip is anchored at the CostIcon of the PetSkillOpen view, using the item id
            // held in mCostItemId.
            ToolTipsMgr.Instance.CreateItemTips(mCostItemId, PetSkillOpen.Instance.CostIcon.transform.position, 5);
        }
        #endregion

        #region 自定义函数
        public void Init(int index)
        {
        }

        public void UpdateInfo()
        {
        }

        public void ResponseOpen()
        {
            // After the open response arrives, the popup closes and unregisters the same way as
            // the close handlers.
            App.game.guiMgr.CloseFrame("PetSkillOpen");
            UnRegister();
        }
        #endregion
    }
}
