/*
 * Shows a revive countdown and, when it ends, sends a revive request and closes itself. The wait
 * is held in the static ReviveWaitingTime, which is set from outside before the frame starts.
 * Start adds one second to it, and Update counts it down by frame time and shows its whole
 * seconds.
 */
using UnityEngine;

namespace Seed
{
    internal class PVPReviveFrame : GUIFrame
    {
        /// <summary>
        /// -1 means no countdown is running; Update does nothing while the value is zero or less.
        /// </summary>
        public static float ReviveWaitingTime = -1f;

        public static PVPReviveFrame Instance;

        private UILabel number;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame <PVPReviveFrame>("PvPRevive");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PvPRevive", false);
        }

        public override void RegisterEvents()
        {
            PVPReviveFrame.Instance = this;
        }

        public override void UnRegisteEvents()
        {
            PVPReviveFrame.Instance = null;
        }

        private void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("PvPRevive");
            PVPReviveFrame.UnRegister();
        }

        public override void Start()
        {
            base.Start();
            this.number = ((UnityEngine.Component)base.Root.transform.FindChild("Camera/Panel/Center/number")).GetComponent<UILabel>();
            // The added second makes the label begin at the value that was set. For example, 5
            // becomes 6, and the first frame shows 5.
            PVPReviveFrame.ReviveWaitingTime += 1f;
        }

        public override void Update()
        {
            base.Update();
            if (PVPReviveFrame.ReviveWaitingTime > 0f)
            {
                PVPReviveFrame.ReviveWaitingTime -= Time.deltaTime;
                this.number.text = ((int)PVPReviveFrame.ReviveWaitingTime).ToString();
                // The revive fires at 1 rather than 0 to offset the added second. Resetting to -1
                // stops Update from sending a second request.
                if (PVPReviveFrame.ReviveWaitingTime <= 1f)
                {
                    PVPReviveFrame.ReviveWaitingTime = -1f;
                    MsgPlayer.SendPlayerRevive();
                    this.CloseDialog();
                }
            }
        }
    }
}
