/*
 * Counts down a battle timer and writes it as formatted whole seconds to the BattleName label
 * every frame. The countdown can be halted with TimePause. Time the application spent paused is
 * taken off through the time manager's paused event, with the result clamped at zero.
 */
using UnityEngine;
using System;

namespace Seed
{
	class BattleNameFrame : GUIFrame
	{
        /// <summary>
        /// Remaining seconds; callers set it, and it only counts down while above zero.
        /// </summary>
        public float BattleTime = 0.0f;
        private bool pause = false;
        public static int NowFloor = 0;
		public static BattleNameFrame Instance = null;
        /// <summary>
        /// Registers the frame and shows it at once, whatever isopen is.
        /// </summary>
        public static void Register(bool isopen = false)
        {
            App.game.guiMgr.RegisterFrame<BattleNameFrame>("BattleName");
            App.game.guiMgr.ShowFrame("BattleName",false);
        }
        
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("BattleName",false);
        }
        
        public override void RegisterEvents()
        {
			Instance = this;
            App.game.timeMgr.RegisterTimePausedEvent(this.TimePausedEvent);
        }

        public override void UnRegisteEvents()
        {
			Instance = null;
            App.game.timeMgr.UnRegisterTimePausedEvent(this.TimePausedEvent);
		}

		public override void Start()
		{
			base.Start ();
		}
		
		/// <summary>
		/// Once BattleTime reaches zero the label is no longer updated, so the last shown value
		/// stays. The label shows the truncated value, so 65.7 seconds shows as 65.
		/// </summary>
		public override void Update()
		{
            base.Update();
            if (!pause)
            {
                if (BattleTime > 0)
                {
                    BattleTime -= Time.deltaTime;
                    if (BattleTime <= 0)
                    {
                        BattleTime = 0;
                    }
                    BattleName.Instance.Value.text = CommonTools.FormatTime((int)BattleTime);
                }
            }
		}
        /// <summary>
        /// Subtracts the paused span from the countdown and clamps at zero; for example, 30 s left
        /// and a 45 s pause gives 0.
        /// </summary>
        private void TimePausedEvent(TimeSpan pausedTime)
        {
            float seconds = BattleTime;
            seconds -= TimeMgr.TransTimeSpanToSeconds(pausedTime);
            if (seconds < 0f)
            {
                seconds = 0f;
            }
            BattleTime = seconds;
        }
        public void TimePause(bool stop)
        {
            pause = stop;
        }
	}
}
