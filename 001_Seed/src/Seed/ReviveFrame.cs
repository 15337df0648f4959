/*
 * Revive dialog for the PVE, Samsara and Crysis scenes. The revive button sends a revive request,
 * and giving up sends the current scene's leave request. Update runs a countdown that gives up on
 * its own when it ends.
 */
using UnityEngine;

namespace Seed
{
    class ReviveFrame : GUIFrame
    {
        

        public static ReviveFrame Instance;

        /// <summary>
        /// Static countdown in seconds; a value of 0 or less means no countdown runs.
        /// </summary>
        public static float ReviveWaitingTime = -1f;

        public static int ReviveRemainTimes = -1;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<ReviveFrame>("Revive");
            
        }

        // unregister the frame
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Revive",false);
        }

        // all event registered in this frame
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Revive_GiveUP", Revive_GiveUP);
            App.game.guiMgr.RegisterEvent("Revive_Revive", Revive_Revive);
            App.game.guiMgr.RegisterShowFrameListener(ShowFrameEvent);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Revive_GiveUP");
            App.game.guiMgr.UnRegisterEvent("Revive_Revive");
            App.game.guiMgr.UnregisterShowFrameListener(ShowFrameEvent);
        }

        private void Revive_GiveUP(string msg)
        {
            // The leave request depends on the current scene state; in any other state, only the
            // log line runs.
            if (App.game.sceneMgr.State is PveSceneState)
            {
                MsgPVE.SendLeaveRoom(false);
            }else if (App.game.sceneMgr.State is SamsaraSceneState)
            {
                // In Samsara, a timeout sends a leave request, while a manual give-up closes the
                // dialog and calls ResponseFinish(null).
                if (msg == "time")
                {
                    MsgSamsara.SendLeaveRoom(true);
                }
                else
                {
                    App.game.guiMgr.CloseFrame("Revive");
                    MsgSamsara.ResponseFinish(null);
                }
            }
            else if (App.game.sceneMgr.State is CrysisSceneState)
            {
                MsgCrysis.SendLeaveRoom();
            }
            Debuger.LogError("send Revive_GiveUP");
        }
        private void Revive_Revive(string msg)
        {
            MsgPlayer.SendPlayerRevive();
            Debuger.LogError("send Revive_Revive");
        }

        private void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("Revive");
            UnRegister();
        }
        public void CloseReviveUI()
        {
            App.game.guiMgr.CloseFrame("Revive");
            UnRegister();
        }
        //open UI
        public override void Start()
        {
            base.Start();
        }

        // called per frame when the UI showed
        public override void Update()
        {
            base.Update();
            // The label shows whole seconds truncated, so 2.7 shows as 2. Setting -1 before
            // Revive_GiveUP("time") keeps the timeout from firing again on the next frame.
            if (ReviveWaitingTime > 0)
            {
                ReviveWaitingTime -= Time.deltaTime;
                Revive.Instance.ReviveRemainTime.text = ((int)ReviveWaitingTime).ToString();
                if (ReviveWaitingTime <= 0)
                {
                    ReviveWaitingTime = -1f;
                    Revive_GiveUP("time");
                }
            }
            
        }

        private void ShowFrameEvent(string frameID)
        {
        }
    }
}
