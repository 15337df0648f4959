/*
 * Controls the pet digging window. It routes work-box and pet clicks to DigMgr.Instance and the
 * Dig view, sends the claim-reward message, and shows item tooltips. While timeFlag is on, each
 * Update advances the dig timer stored in DigMgr.Instance.time and draws an HH:MM:SS clock and a 0
 * to 1 progress value, until the timer reaches the pet_treasure_time_max config value. Time spent
 * with the game paused is added back through the time manager's pause event, capped at the same
 * maximum, and unbinding the events also calls DigMgr's destroy method.
 */
using System;
using UnityEngine;

using Boomlagoon.JSON;

namespace Seed
{
    class DigFrame : GUIFrame
    {
        public static DigFrame Instance = null;

        #region 初始化设置
        //virtual 虚函数
        //abstract 纯虚函数
        //override 重写方法
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<DigFrame>("Dig");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Dig");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Digging_Close", this.Digging_Close);
            App.game.guiMgr.RegisterEvent("Digging_Worker", this.Digging_Worker);
            App.game.guiMgr.RegisterEvent("Digging_Pet", this.Digging_Pet);
            App.game.guiMgr.RegisterEvent("Digging_ShowReward", this.Digging_ShowReward);
			App.game.guiMgr.RegisterEvent("Dig_CloseReward", this.Dig_CloseReward);
			App.game.guiMgr.RegisterEvent("Dig_Tip", this.Dig_Tip);
			App.game.guiMgr.RegisterEvent("Dig_InitEnd", this.Dig_InitEnd);
			App.game.guiMgr.RegisterEvent("Digging_ClosePetMenuAndNotSelectPet", this.Digging_ClosePetMenuAndNotSelectPet);
            App.game.guiMgr.RegisterCloseEvent("Dig", this.Digging_Close);
            // Bound with the GUI events and removed in UnRegisteEvents, so paused time is credited
            // only while the frame is registered.
            App.game.timeMgr.RegisterTimePausedEvent(TimePausedEvent);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Digging_Close");
            App.game.guiMgr.UnRegisterEvent("Digging_Worker");
            App.game.guiMgr.UnRegisterEvent("Digging_Pet");
            App.game.guiMgr.UnRegisterEvent("Digging_ShowReward");
			App.game.guiMgr.UnRegisterEvent("Dig_CloseReward");
			App.game.guiMgr.UnRegisterEvent("Dig_Tip");
			App.game.guiMgr.UnRegisterEvent("Dig_InitEnd");
			App.game.guiMgr.UnRegisterEvent("Digging_ClosePetMenuAndNotSelectPet");
            App.game.guiMgr.UnRegisterCloseEvent("Dig");
            App.game.timeMgr.UnRegisterTimePausedEvent(TimePausedEvent);
			DigMgr.DestoryDigMgr();
        }

        #endregion

        #region unity3d loop funcs
        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
            UpdateTime();
        }
        #endregion

        #region 业务逻辑
        public void CloseDialog()
        {
            Debuger.LogError("CloseDialog");
            App.game.guiMgr.CloseFrame("Dig");
            UnRegister();
        }

        private void Digging_Close(string msg)
        {
            Debuger.LogError("Digging_Close");
            CloseDialog();
        }

        private void Digging_Worker(string msg)
        {
            int index = int.Parse(msg);
            // A work-box click opens the pet menu only if the box can be used and a free pet
            // exists; otherwise a tip is shown, using the box's own hitHint when the box is
            // blocked.
            if (DigMgr.Instance.WorkButtonCanActive(index))
            {
                if (DigMgr.Instance.HaveFreePet())
                {
                    // selectWorkBoxId is replaced before the menu opens, so Digging_Pet and the
                    // menu close handler act on this box; the old index goes to ShowPetMenu as
                    // well.
                    int oldIndex = DigMgr.Instance.selectWorkBoxId;
                    DigMgr.Instance.selectWorkBoxId = index;
                    Dig.Instance.ShowPetMenu(true, index, oldIndex);
                }
                else
                {
                    ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700544));
                }
            }
            else
            {
                ObtainTipsFrame.AddStringTip(DigMgr.Instance.workList[index].hitHint);
            }
        }

        private void Digging_Pet(string msg)
        {
            // Assigns the chosen pet to the box in selectWorkBoxId, then closes the menu with -1
            // as the old index.
            DigMgr.Instance.SelectPet(int.Parse(msg));
            Dig.Instance.ShowPetMenu(false, DigMgr.Instance.selectWorkBoxId, -1);
        }

        private void Digging_ClosePetMenuAndNotSelectPet(string msg)
        {
            Dig.Instance.ShowPetMenu(false, DigMgr.Instance.selectWorkBoxId, -1);
        }
        private void Digging_ShowReward(string msg)
        {
            MsgDig.SendReceiveDig();
        }

        private void Dig_CloseReward(string msg)
        {
            Dig.Instance.HideReward();
        }

        private void Dig_Tip(string msg)  //xx,xx
        {
            // msg holds two comma-separated ints, passed in order to CreateItemTips.
            ToolTipsMgr.Instance.CreateItemTips(int.Parse(msg.Split(',')[0]), int.Parse(msg.Split(',')[1]));
        }

        /// <summary>
        /// Gates UpdateTime; other code turns it on, and UpdateTime turns it off once the timer
        /// hits its maximum.
        /// </summary>
        public bool timeFlag = false;

        private void UpdateTime()
        {
            if (!timeFlag)
            {
                return;
            }
            // At or past the maximum the time is clamped, the full time and progress 1 are shown,
            // and timeFlag is cleared so later frames return at once.
            if (DigMgr.Instance.time >= int.Parse(SysDef.GetConfig("pet_treasure_time_max")))
            {
                DigMgr.Instance.time = int.Parse(SysDef.GetConfig("pet_treasure_time_max"));
                Dig.Instance.SetTime(TimeMgr.SecondToHHMMSS(int.Parse(SysDef.GetConfig("pet_treasure_time_max")), ":"), 1);
                timeFlag = false;
                return;
            }
            // Progress is elapsed over maximum; e.g. with a maximum of 3600 and time 900, progress
            // is 0.25 and 900 seconds are passed for the clock.
            float progress = DigMgr.Instance.time / float.Parse(SysDef.GetConfig("pet_treasure_time_max"));
            Dig.Instance.SetTime(TimeMgr.SecondToHHMMSS((int)DigMgr.Instance.time, ":"),progress);
            // Time advances after drawing, so the displayed value is the one from before this
            // frame's delta.
            DigMgr.Instance.time += Time.deltaTime;
        }

        /// <summary>
        /// Adds the paused span whether or not timeFlag is on, capped at the maximum; e.g. time
        /// 3500 plus a 200 s pause with maximum 3600 becomes 3600.
        /// </summary>
        private void TimePausedEvent(TimeSpan pausedTime)
        {
            float time = DigMgr.Instance.time;
            time += TimeMgr.TransTimeSpanToSeconds(pausedTime);
            if (time > int.Parse(SysDef.GetConfig("pet_treasure_time_max")))
            {
                time = int.Parse(SysDef.GetConfig("pet_treasure_time_max"));
            }
            DigMgr.Instance.time = time;
        }

        private void Dig_InitEnd(string msg)
        {
        }

        public void InitEnd()
        {
            App.game.guiMgr.sendEvnet("Dig_InitEnd", string.Empty);
        }
        #endregion


    }
}
