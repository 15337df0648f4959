/*
 * Runs a timed multi-player fight screen. While not paused, it counts the fight timer down every
 * frame and shows the local score and a ranking list built from server sync messages. It asks the
 * player to confirm before sending a leave request. The static Instance is set when events are
 * registered and cleared when they are removed. Every widget this frame touches lives on
 * MultiFightUI.Instance, which must exist before Update or any handler runs.
 */
using UnityEngine;
using System;
using DG.Tweening;

namespace Seed
{
    class MultiFightUIFrame : GUIFrame
    {
        public static MultiFightUIFrame Instance = null;
        
        /// <summary>
        /// With isShow set, the frame is shown right after it is registered under "MultiFightUI".
        /// </summary>
        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<MultiFightUIFrame>("MultiFightUI");
            if (isShow)
            { 
                App.game.guiMgr.ShowFrame("MultiFightUI");
            }
        }
        
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("MultiFightUI");
        }
        
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("MultiFightUI_Leave", MultiFightUI_Leave);
            App.game.timeMgr.RegisterTimePausedEvent(TimePausedEvent);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("MultiFightUI_Leave");
            App.game.timeMgr.UnRegisterTimePausedEvent(TimePausedEvent);
        }
       
        public override void Update()
        {
            base.Update();

            // Below 30 remaining seconds the text turns red, otherwise yellow. At zero the timer
            // is clamped and shows 00:00.
            if (!pause)
            {
                if (fcurTime > 0f)
                {
                    if (fcurTime < 30f)
                        MultiFightUI.Instance.PerpareTime.color = Color.red;
                    else
                        MultiFightUI.Instance.PerpareTime.color = Color.yellow;
                    
                    fcurTime -= Time.deltaTime;
                    // FormatTime gets the truncated seconds, so 29.7 shows as 29.
                    MultiFightUI.Instance.PerpareTime.text = CommonTools.FormatTime((int)fcurTime);
                }
                else
                {
                    fcurTime = 0f;
                    MultiFightUI.Instance.PerpareTime.text = "00:00";
                }
            }

        }

        void MultiFightUI_Leave(string msg)
        {
            // The confirmation prompt appears only once the fight has started; before that, a
            // leave request is ignored.
            if (MultiFightUI.Instance.start)
            {
                string tdes = App.game.multiLangMgr.GetText(10000177);
                SelectDialogFrame.SelectDisplay(tdes, string.Empty, App.game.multiLangMgr.GetText("cancel"), App.game.multiLangMgr.GetText("sure"), QuitScene);
            }

        }

        void QuitScene(int id)
        {

            // Button id 2 sends the leave request, id 1 closes and unregisters the dialog, and any
            // other id does nothing.
            if (id == 2)
            {
                MsgPVP.SendChaosLeave();
            }
            else if (id == 1)
            {
                App.game.guiMgr.CloseFrame("SelectDialog");
                App.game.guiMgr.UnRegisterFrame("SelectDialog");
            }
        }

        public void InitGUI()
        {
            MultiFightUI.Instance.curInter.text = "0";
            
            // The config value is multiplied by 60, so war_time 10 gives 600 seconds. int.Parse
            // throws if the value is not an integer.
            fcurTime = int.Parse(SysDef.GetConfig("war_time")) * 60;

            // Zero scale hides the kill count.
            MultiFightUI.Instance.killNum.gameObject.transform.localScale = Vector3.zero;
        }

        public void SetScore(int score)
        {
            MultiFightUI.Instance.curInter.text = score.ToString();
        }

        public void ResetRank(pvp.ChaosSyncList dataMsg)
        {
            // The list is rebuilt from scratch on each sync, and the local user's row gets
            // highlighted.
            MultiFightUI.Instance.Clear();
            
            for (int i = 0; i < dataMsg.list.Count; i++)
            {
                MultiFightUI.Instance.AddMainActivityItem(dataMsg.list[i].role_id, dataMsg.list[i].ranking,
                                dataMsg.list[i].nickname,
                                App.game.multiLangMgr.GetText(10000154, new string[] { dataMsg.list[i].kills.ToString() }), dataMsg.list[i].offline);

                if (dataMsg.list[i].role_id == App.game.localUserData.UserID)
                {
                    MultiFightUI.Instance.SetCurBG(dataMsg.list[i].role_id);
                }
            }
        }

        private void TimePausedEvent(TimeSpan pausedTime)
        {
            // Paused time comes off the timer in whole seconds, and the clamp keeps a long pause
            // from driving it negative.
            long delTime = TimeMgr.TransTimeSpanToSeconds(pausedTime);

            fcurTime -= delTime;
            if (fcurTime < 0f)
                fcurTime = 0f;
        }
           
        public float fcurTime;
        /// <summary>
        /// Starts true, so the countdown does not run until something clears it.
        /// </summary>
        public bool pause = true;
    }
}
