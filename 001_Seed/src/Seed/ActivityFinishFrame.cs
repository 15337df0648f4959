/*
 * Shows a countdown once an activity has ended and sends one exit request when the countdown
 * reaches zero or the player presses leave. SetTime arms the countdown and clears the sent flag.
 * Update then lowers fcurTime each frame and refreshes the ActivityFinish label and fill bar.
 * SendLeave is guarded by bSend, so it sends at most once for each SetTime call, and it sends only
 * while the scene state is BossSceneState.
 */
using UnityEngine;

namespace Seed
{
    class ActivityFinishFrame : GUIFrame
    {

		static public ActivityFinishFrame Instance = null;
		private float fTime;
		private float fcurTime;
		bool	bSend;

        static public void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<ActivityFinishFrame>("ActivityFinish");
            if(isShow)
                App.game.guiMgr.ShowFrame("ActivityFinish", false);
        }

        static public void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("ActivityFinish", false);
        }

        public override void RegisterEvents()
        {
			Instance = this;
			App.game.guiMgr.RegisterEvent("ActivityFinish_Leave", ActivityFinish_Leave);
			

        }

        public override void UnRegisteEvents()
        {
			App.game.guiMgr.UnRegisterEvent("ActivityFinish_Leave");
			Instance = null;
        }

        public override void Start()
        {
            base.Start();
            //界面开始事件
			fTime = 0f;
        }
        public override void Update()
        {
            //界面更新事件
            base.Update();
			// Start sets fTime to 0, so nothing counts down until SetTime gives a positive
			// duration.
			if (fTime > 0f) {
				if (fcurTime > 0f) {
					fcurTime -= Time.deltaTime;
					ActivityFinish.instance.time.text = CommonTools.FormatTime((int)fcurTime);
					// The bar shows the remaining fraction: with fTime 60 and fcurTime 15 it is
					// 0.25.
					ActivityFinish.instance.bar.fillAmount = fcurTime/fTime;
				} else {
					fcurTime = 0f;
					ActivityFinish.instance.time.text = CommonTools.FormatTime((int)fcurTime);
					ActivityFinish.instance.bar.fillAmount = fcurTime/fTime;
					// After reaching zero this branch runs every frame, and bSend turns each later
					// SendLeave call into a no-op.
					SendLeave();

				}
			}

        }

		private void ActivityFinish_Leave(string msg) {
			
			SendLeave();
		}

		void	SendLeave(){
			if (bSend)
				return;
			bSend = true;

			// bSend is set even when the state is not BossSceneState, so the exit message is not
			// retried later.
			if (App.game.sceneMgr.State is BossSceneState) {
				MsgBoss.SendWorldBossExit();
			}
		
		}

		public void SetTime(int time){
			bSend = false;
			fTime = time;
			fcurTime = time;
			ActivityFinish.instance.time.text = CommonTools.FormatTime(time);
			ActivityFinish.instance.bar.fillAmount = fcurTime/fTime;

		}


    }
}
