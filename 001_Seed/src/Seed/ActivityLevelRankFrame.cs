/*
 * Level-ranking activity page that forwards instruction text, time, title and rank rows to the
 * ActivityLevelRank view. Update calls setRemainTime(0) every frame. Once setRemainTime gets a
 * non-zero end stamp, the countdown text refreshes until the end time passes, and then it is set
 * to zeros once. The instruction button opens the reward instruction frame. Closing unregisters
 * this frame and shows the activity list again if it is still registered.
 */
using UnityEngine;

namespace Seed
{
	class ActivityLevelRankFrame : GUIFrame
	{
		public ActivityLevelRankFrame()
		{
		}
		
		public static ActivityLevelRankFrame Instance = null;
		static public void Register()
		{
			App.game.guiMgr.RegisterFrame<ActivityLevelRankFrame>("ActivityLevelRank");
			App.game.guiMgr.ShowFrame("ActivityLevelRank", false);
		}
		
		static public void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("ActivityLevelRank", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("ActivityLevelRank_instruction", ActivityLevelRank_instruction);
			App.game.guiMgr.RegisterEvent("ActivityLevelRank_close", ActivityLevelRank_close);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("ActivityLevelRank_instruction");
			App.game.guiMgr.UnRegisterEvent("ActivityLevelRank_close");
		}

		public override void Start()
		{
			base.Start();
			//界面开始事件
		}

		
		public override void Update()
		{
			//界面更新事件
			base.Update();
			// With 0 the stored end time is reused, and nothing changes until a countdown has been
			// started.
			setRemainTime (0);
		}
		
		void ActivityLevelRank_instruction(string msg){
			ActivityRewardInstructionFrame.Register ();
		}
		void ActivityLevelRank_close(string msg){
			App.game.guiMgr.CloseFrame ("ActivityLevelRank");
			UnRegister ();
			if (ActivityListFrame.Instance != null) {
				ActivityListFrame.Instance.showFrame(true);
			}
		}

		public void setInfo(string instruction, string activityTime, string tilte, string rankType){
			ActivityLevelRank.Instance.setActivityInstruction (instruction);
			ActivityLevelRank.Instance.setActivityTime (activityTime);
			ActivityLevelRank.Instance.setActivityTitle (tilte, rankType);

		}

		System.DateTime activityEndTime;
		bool startCountDown = false;
		public void setRemainTime(int endTime = 0){
			// A non-zero stamp replaces the end time and restarts the countdown, even if an
			// earlier one had finished.
			if (endTime != 0) {
				activityEndTime = TimeMgr.FormatStamp(endTime);
				startCountDown = true;
			}
			if (startCountDown) {
				if (App.game.timeMgr.NowEarlierThanIt (activityEndTime)) {
					//未结束
					
					System.TimeSpan timesapan = App.game.timeMgr.DtResult.Subtract(activityEndTime);
					
					// Each part of the DtResult minus end span goes through Mathf.Abs, so a
					// negative span shows as positive days, hours and minutes under text key
					// "21000086".
					ActivityLevelRank.Instance.setRemainTime (App.game.multiLangMgr.GetText("21000086",new string[] {Mathf.Abs(timesapan.Days).ToString(), Mathf.Abs(timesapan.Hours).ToString(), Mathf.Abs(timesapan.Minutes).ToString()}));
				} else {
					// Clearing the flag makes every later call skip this block, so zeros are
					// written only once.
					startCountDown = false;
					ActivityLevelRank.Instance.setRemainTime (App.game.multiLangMgr.GetText("21000086",new string[] {"0","0","0"}));
				}
			}
		}

		public void addRankItem(int rank, string name, int level){
			// Forwards to the view's addRnakItem, which is spelled that way on the view.
			ActivityLevelRank.Instance.addRnakItem (rank, name, level);
		}

		public void setSelfRankItem(int rank, string name, int level, string ranking = ""){
			ActivityLevelRank.Instance.setSelfRankItem (rank, name, level, ranking);
		}

	}
}
