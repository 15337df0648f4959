/*
 * A confirmation pop-up for cancelling a task. The caller sets TaskId, then Confirm sends the
 * cancel request for that id and leaves through the Cancel handler, which closes and unregisters
 * the frame.
 */
using profile;
using UnityEngine;
namespace Seed
{
    class ExpTaskCancleFrame : GUIFrame
    {
        /// <summary>
        /// The id stays 0 until TaskId is set, so a confirm without setting it sends id 0.
        /// </summary>
        private int taskId = 0;
        public int TaskId { set { taskId = value; } }

        public static ExpTaskCancleFrame Instance = null;
        public ExpTaskCancleFrame()
            : base()
        {
        }
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<ExpTaskCancleFrame>("ExpTaskCancle");

        }
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("ExpTaskCancle");
        }
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("ExpTaskCancle_Cancel", ExpTaskCancle_Cancel);
            App.game.guiMgr.RegisterEvent("ExpTaskCancle_Confirm", ExpTaskCancle_Confirm);
        }
        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("ExpTaskCancle_Cancel");
            App.game.guiMgr.UnRegisterEvent("ExpTaskCancle_Confirm");
        }
        public override void Start()
        {
            base.Start();
        }
        public override void Update()
        {
            base.Update();
        }


        public void ExpTaskCancle_Cancel(string msg)
        {
            App.game.guiMgr.CloseFrame("ExpTaskCancle");
            UnRegister();
        }
        void ExpTaskCancle_Confirm(string msg)
        {
            MsgTask.SendExpCancel(taskId);
            // Reusing the cancel handler makes both buttons leave through the same close and
            // unregister steps.
            ExpTaskCancle_Cancel(string.Empty);
        }
    } 
}
