/*
 * Drives the tournament window: GUI button events start or cancel matching with the server, open
 * the rank-reward list and the rule hint, and claim day rewards, while Update rewrites the
 * countdown and matching-time labels on Tournament.Instance each frame. SetMatchingState,
 * SetActivityTime and GetDayReward are public entry points that set or use the same fields
 * UpdateTime reads, and TimePausedEvent applies paused time to those fields in one step. Closing
 * cancels a running match before the frame is closed and unregistered.
 */
using System;
using UnityEngine;
using AssemblyCSharp;
using ProtoBuf;
using Boomlagoon.JSON;
namespace Seed
{
	class TournamentFrame:GUIFrame
	{
		public static TournamentFrame Instance = null;
		/// <summary>
		/// Reset to 0 by SetMatchingState and advanced by UpdateTime and TimePausedEvent only while
		/// isMatching is true.
		/// </summary>
		public float matchTime = 0;			//匹配进行的时间
		/// <summary>
		/// Within this class it is only cleared, in Tournament_CancelMatching.
		/// </summary>
		public bool isMatching = false;		//是否在匹配中(服务器消息)
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame <TournamentFrame>("Tournament");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("Tournament");
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("Tournament_Close", Tournament_Close);
			App.game.guiMgr.RegisterEvent("Tournament_RankReward", Tournament_RankReward);
			App.game.guiMgr.RegisterEvent("Tournament_RewardRule", Tournament_RewardRule);
			App.game.guiMgr.RegisterEvent("Tournament_Matching", Tournament_Matching);
			App.game.guiMgr.RegisterEvent("Tournament_CancelMatching", Tournament_CancelMatching);
			App.game.guiMgr.RegisterEvent("Tournament_GetDayReward",Tournament_GetDayReward);
			App.game.guiMgr.RegisterCloseEvent("Tournament", Tournament_Close);
			
			App.game.timeMgr.RegisterTimePausedEvent(TimePausedEvent);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("Tournament_Close");
			App.game.guiMgr.UnRegisterEvent("Tournament_RankReward");
			App.game.guiMgr.UnRegisterEvent("Tournament_RewardRule");
			App.game.guiMgr.UnRegisterEvent("Tournament_Matching");
			App.game.guiMgr.UnRegisterEvent("Tournament_CancelMatching");
			App.game.guiMgr.UnRegisterEvent("Tournament_GetDayReward");
			App.game.guiMgr.UnRegisterCloseEvent("Tournament");
			
			App.game.timeMgr.UnRegisterTimePausedEvent(TimePausedEvent);
			TournamentMgr.DestoryTournamentMgr();
		}
		
		public void CloseDialog()
		{
			if(isMatching)
				Tournament_CancelMatching("");
			App.game.guiMgr.CloseFrame("Tournament");
			UnRegister();
		}
		
		public override void Start()
		{
			base.Start();
		}
		
		public override void Update()
		{
			base.Update();
			UpdateTime();
		}
		
		void Tournament_Close(string msg)
		{
			CloseDialog();
		}
		
		void Tournament_RankReward(string msg)
		{
			TournamentRankRewardListFrame.Register(true);
			// Init fills TournamentRankRewardList.Instance, so Register(true) must come first.
			TournamentRankRewardListFrame.Instance.Init(TournamentMgr.Instance.MyGroupId);
		}
		
		void Tournament_RewardRule(string msg)
		{
			ExceedLimitHintFrame.Register(true);
			ExceedLimitHintFrame.Instance.Init(App.game.multiLangMgr.GetText(700696));
		}
		
		//向服务器发送匹配请求
		void Tournament_Matching(string msg)
		{
			MsgTournament.SendContestMatch(true);
		}
		
		//取消向服务器匹配
		void Tournament_CancelMatching(string msg)
		{
			MsgTournament.SendContestMatch(false);
			isMatching = false;
		}
		
		public void SetMatchingState(int needTime)
		{
			Tournament.Instance.SetMatchingButton(isMatching);
			if(isMatching)
			{
				Tournament.Instance.matchingNeedTimeLab.text = TimeMgr.SecondToHHMMSS(needTime, ":");
				matchTime = 0;
			}
		}
		
		int dayRewardId = 0;
		void Tournament_GetDayReward(string msg)
		{
			// msg is a zero-based reward index as text. It is kept for GetDayReward and sent
			// one-based, so "0" sends 1.
			int id = int.Parse(msg);
			dayRewardId = id;
			MsgTournament.SendContestReward(dayRewardId+1);
		}
		
		public void GetDayReward()
		{
			// Uses the index stored by the latest Tournament_GetDayReward, so that call must come
			// first.
			Tournament.Instance.dayRewardItem[dayRewardId].UpdateState(TournamentUIInfo.DayReward.Type.geted);
		}
		
		float activityCountdownTime = 0;		//竞技场倒计时
		float activityBeginTime = 0;			//活动开始倒计时
		public void SetActivityTime(int time, int beginTime)
		{
			activityCountdownTime = time;		//竞技场倒计时
			activityBeginTime = beginTime;		//活动开始时间
		}
		
		void UpdateTime()
		{
			// The start countdown is shown until activityBeginTime reaches 0, then the arena
			// countdown. The label is written before decrementing, and the int cast truncates it,
			// so 59.8 s shows as 59. activityBeginTime isn't clamped here and may dip below 0,
			// which still selects this branch.
			if(activityBeginTime <= 0)
			{
				Tournament.Instance.activityTimeLab.text = TimeMgr.SecondToHHMMSS((int)activityCountdownTime, ":");
				Tournament.Instance.activityLabel.text = App.game.multiLangMgr.GetText(5711);
			}
			else
			{
				Tournament.Instance.activityTimeLab.text = TimeMgr.SecondToHHMMSS((int)activityBeginTime, ":");
				Tournament.Instance.activityLabel.text = App.game.multiLangMgr.GetText(21000073);
			}
			if(activityBeginTime > 0)
				activityBeginTime -= Time.deltaTime;
			if(activityCountdownTime > 0)
				activityCountdownTime -= Time.deltaTime;
			if(activityCountdownTime < 0)
				activityCountdownTime = 0;
			
			if(!isMatching)
				return;
			
			Tournament.Instance.matchingUsedTimeLab.text = TimeMgr.SecondToHHMMSS((int)matchTime, ":");
			matchTime += Time.deltaTime;
		}
		
		void TimePausedEvent(TimeSpan pausedTime)
		{
			// Works on local copies: the paused seconds are subtracted and each countdown is
			// clamped at 0. For example, 100 s after a 30 s pause becomes 70, and after a 150 s
			// pause becomes 0.
			float activityCountdownTime = this.activityCountdownTime;
			float activityBeginTime = this.activityBeginTime;
			activityCountdownTime -= TimeMgr.TransTimeSpanToSeconds(pausedTime);
			activityBeginTime -= TimeMgr.TransTimeSpanToSeconds(pausedTime);
			if(activityCountdownTime < 0)
				activityCountdownTime = 0;
			if(activityBeginTime < 0)
				activityBeginTime = 0;
			this.activityCountdownTime = activityCountdownTime;
			this.activityBeginTime = activityBeginTime;
			
			if(!isMatching)
				return;
			// Paused time counts toward the match only while matching.
			float matchTime = this.matchTime;
			matchTime += TimeMgr.TransTimeSpanToSeconds(pausedTime);
			this.matchTime = matchTime;
		}
	}
}
