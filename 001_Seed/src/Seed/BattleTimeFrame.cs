/*
 * Registers the "BattleTime" frame without showing it. It keeps the BattleTime view's timer in
 * step with real time when the application pauses, and it leaves single-player PVE timers alone.
 */
using UnityEngine;
using System;

namespace Seed
{
	class BattleTimeFrame : GUIFrame
	{

		public static BattleTimeFrame Instance = null;
		public static void Register(bool isopen = false)
		{
			App.game.guiMgr.RegisterFrame<BattleTimeFrame>("BattleTime");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("BattleTime",false);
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
		
		public override void Update()
		{
			base.Update();
		}
        /// <summary>
        /// In single-player PVE the timer is not reduced. Elsewhere the paused seconds are
        /// subtracted from the view's timer and the result is clamped at zero, so 20 s left and a
        /// 25 s pause gives 0.
        /// </summary>
        private void TimePausedEvent(TimeSpan pausedTime)
        {
            if (App.game.sceneMgr.State is PveSceneState && (App.game.sceneMgr.State as PveSceneState).isSingle)
            {
                return;
            }
            float newTimer = BattleTime.Instance.BattleTimer;
            newTimer -= TimeMgr.TransTimeSpanToSeconds(pausedTime);
            if (newTimer < 0)
            {
                newTimer = 0;
            }

            BattleTime.Instance.BattleTimer = newTimer;
        }
	}
}
