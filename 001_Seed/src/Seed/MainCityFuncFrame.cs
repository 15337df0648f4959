/*
 * Runs the main-city screen: it binds named GUI button events to handlers, runs per-frame player
 * movement, and keeps a set of countdowns and badges on the shared MainCityFunc.Instance view up
 * to date. Most button handlers pass a string key to ClickButton, whose switch turns it into a
 * server request, a frame opening or a scene change. RegisterEvents must run before the frame is
 * used, since it sets the static Instance and hooks the bag, time and online-award callbacks;
 * UnRegisteEvents undoes all of this. The activity hint works as a queue in the static
 * ActivityHintInfoList. ActivityHintInit shows the head entry and schedules time triggers;
 * TimeUpdateEvent and TimePausedEvent count it down, and TimeTriggerEvent moves the queue along.
 */
namespace Seed
{
	using System.Text;
	using System.Collections.Generic;
	using System;
	using UnityEngine;
	
	
	internal class MainCityFuncFrame : GUIFrame
	{
		
		// Constants
		private const float timetotalB = 0.3F;

		// Fields
		private float timetotal = 1F;
		/// <summary>
		/// Together with the next three flags, this is set once the player's level reaches the
		/// feature's configured level. After that FixedUpdate stops parsing config and calling the
		/// view for that icon. Start clears all four flags.
		/// </summary>
		private bool hasOpenWantedButton;
		private bool hasOpenFashionButton;
		private bool hasOpenCounterpartButton;
		private bool hasOpenHomeLandButton;
		/// <summary>
		/// True while the joystick is moving the player or the player object reports state id 2.
		/// UserControl only sends a position when this is true.
		/// </summary>
		private bool issend;
		/// <summary>
		/// Set to true only around the cached ResponseMenuInfo call in Start. While it is true,
		/// MainCityFunc_NewIcon does nothing.
		/// </summary>
		private bool needntguide;
		/// <summary>
		/// Buffer that RefreshSecretShopTime clears and reuses to build its HH:MM:SS string, so no
		/// new builder is made each second.
		/// </summary>
		private System.Text.StringBuilder serializeStr = new System.Text.StringBuilder();
		/// <summary>
		/// Seconds for which Arrow2 stays visible. NeedGuide sets it to 2, and Update counts it
		/// down with Time.deltaTime.
		/// </summary>
		private float taskguidetime;
		/// <summary>
		/// Seconds left in the shown activity window. A value above zero means the head of
		/// ActivityHintInfoList is on screen, and TimeTriggerEvent uses this to decide whether to
		/// drop the head.
		/// </summary>
		private float activityHintTime;
		/// <summary>
		/// Collects frame time so that Update can take one whole second off SecretShopTime at a
		/// time, keeping the leftover fraction.
		/// </summary>
		private float needRefreshSecretShopTime;
		/// <summary>
		/// Chat channel: 1 sends WORLD and 3 sends GROUP. It is also the id looked up in
		/// s_talk_info for the level gate. MainCityFunc_ChangeChat switches between the two values.
		/// </summary>
		private int curTalk = 1;
		/// <summary>
		/// Opened by MainCityFunc_Chat and checked in every Update. After a non-empty submitted
		/// text has been handled, it is set back to null.
		/// </summary>
		public TouchScreenKeyboard touchKeyBoard;

		static Dictionary<string, int> db;
		
		public MainCityFuncFrame()
		{
		}
		
		/// <summary>
		/// Set in RegisterEvents and cleared in UnRegisteEvents, so it is null while the frame is
		/// not registered.
		/// </summary>
		public static MainCityFuncFrame Instance = null;
		
		/// <summary>
		/// When true, the next Start asks the server for menu info and clears the flag. When false,
		/// Start rebuilds the menu from the data already held.
		/// </summary>
		public static bool NeedInit = false;
		
		/// <summary>
		/// Ordered queue of activity windows. By how ActivityHintInit uses it, hour1/min1 is a
		/// window's start and hour2/min2 its end. Index 0 is the current or next window. Because
		/// the list is static, it outlives any single frame instance.
		/// </summary>
		public static List<ActivityHintInfo> ActivityHintInfoList = new List<ActivityHintInfo>();
		
		public static void Register()
		{
			// The frame name "MainCityFunc" is the same key used with RegisterCloseEvent and
			// UnRegisterCloseEvent in this class.
			App.game.guiMgr.RegisterFrame<MainCityFuncFrame>("MainCityFunc");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("MainCityFunc", false);
		}
		
		/// <summary>
		/// Each "MainCityFunc_*" name bound here is removed by the same name in UnRegisteEvents. A
		/// new event added here needs a matching removal there, or it stays bound to a dead frame.
		/// </summary>
		public override void RegisterEvents()
		{
			// Instance is set before any callback is hooked, so code reached through these
			// callbacks can already find this frame.
			Instance = this;
			App.game.guiMgr.RegisterEvent("MainCityFunc_Chat", new GUIMgr.ButtonEvent(this.MainCityFunc_Chat));
			App.game.guiMgr.RegisterEvent("MainCityFunc_Task", new GUIMgr.ButtonEvent(this.MainCityFunc_Task));
			App.game.guiMgr.RegisterEvent("MainCityFunc_Message", new GUIMgr.ButtonEvent(this.MainCityFunc_Message));
			App.game.guiMgr.RegisterEvent("MainCityFunc_ClickTaskItem", new GUIMgr.ButtonEvent(this.OnClickTask));
			App.game.guiMgr.RegisterEvent("MainCityFunc_ClickToShow", new GUIMgr.ButtonEvent(this.MainCityFunc_ClickToShow));
			App.game.guiMgr.RegisterEvent("MainCityFunc_Click1", new GUIMgr.ButtonEvent(this.MainCityFunc_Click1));
			App.game.guiMgr.RegisterEvent("MainCityFunc_Click2", new GUIMgr.ButtonEvent(this.MainCityFunc_Click2));
			App.game.guiMgr.RegisterEvent("MainCityFunc_Click3", new GUIMgr.ButtonEvent(this.MainCityFunc_Click3));
			App.game.guiMgr.RegisterEvent("MainCityFunc_Click4", new GUIMgr.ButtonEvent(this.MainCityFunc_Click4));
			App.game.guiMgr.RegisterEvent("MainCityFunc_Click5", new GUIMgr.ButtonEvent(this.MainCityFunc_Click5));
			App.game.guiMgr.RegisterEvent("MainCityFunc_OpenTaskUI", new GUIMgr.ButtonEvent(this.MainCityFunc_OpenTaskUI));
			App.game.guiMgr.RegisterEvent("MainCityFunc_NewIcon", new GUIMgr.ButtonEvent(this.MainCityFunc_NewIcon));
			App.game.guiMgr.RegisterEvent("MainCityFunc_CloseArea4", new GUIMgr.ButtonEvent(this.MainCityFunc_CloseArea4));
			App.game.guiMgr.RegisterEvent("MainCityFunc_EquipItem", new GUIMgr.ButtonEvent(this.MainCityFunc_EquipItem));
			App.game.guiMgr.RegisterEvent("MainCityFunc_Equip", new GUIMgr.ButtonEvent(this.MainCityFunc_Equip));
			App.game.guiMgr.RegisterEvent("MainCityFunc_EquipTip", new GUIMgr.ButtonEvent(this.MainCityFunc_EquipTip));
			App.game.guiMgr.RegisterEvent("MainCityFunc_ActivityItem", new GUIMgr.ButtonEvent(this.MainCityFunc_ActivityItem));
			App.game.guiMgr.RegisterEvent("MainCityFunc_OpenActivity", new GUIMgr.ButtonEvent(this.MainCityFunc_OpenActivity));
			App.game.guiMgr.RegisterEvent("MainCityFunc_ShowItem", new GUIMgr.ButtonEvent(this.MainCityFunc_ShowItem));
			App.game.guiMgr.RegisterEvent("MainCityFunc_Friend", new GUIMgr.ButtonEvent(this.MainCityFunc_Friend));
			App.game.guiMgr.RegisterEvent("MainCityFunc_MapItem", new GUIMgr.ButtonEvent(this.MainCityFunc_MapItem));
			App.game.guiMgr.RegisterEvent("MainCityFunc_FinishAni", new GUIMgr.ButtonEvent(this.MainCityFunc_FinishAni));
			App.game.guiMgr.RegisterEvent("MainCityFunc_TaskComplete", new GUIMgr.ButtonEvent(this.MainCityFunc_TaskComplete));
			App.game.guiMgr.RegisterEvent("MainCityFunc_TaskAccept", new GUIMgr.ButtonEvent(this.MainCityFunc_TaskAccept));
			App.game.guiMgr.RegisterEvent("MainCityFunc_TaskActive", new GUIMgr.ButtonEvent(this.MainCityFunc_TaskActive));
			App.game.guiMgr.RegisterEvent("MainCityFunc_Request", new GUIMgr.ButtonEvent(this.MainCityFunc_Request));
			App.game.guiMgr.RegisterEvent("MainCityFunc_PetCheck", new GUIMgr.ButtonEvent(this.MainCityFunc_PetCheck));
			App.game.guiMgr.RegisterEvent("MainCityFunc_PetEnsure", new GUIMgr.ButtonEvent(this.MainCityFunc_PetEnsure));
			App.game.guiMgr.RegisterEvent("MainCityFunc_Independent", new GUIMgr.ButtonEvent(this.MainCityFunc_Independent));
			App.game.guiMgr.RegisterEvent("MainCityFunc_SecretShop", new GUIMgr.ButtonEvent(this.MainCityFunc_SecretShop));
			App.game.guiMgr.RegisterEvent("MainCityFunc_CloseArea5", new GUIMgr.ButtonEvent(this.MainCityFunc_CloseArea5));
			App.game.guiMgr.RegisterEvent("MainCityFunc_Shop", new GUIMgr.ButtonEvent(this.MainCityFunc_Shop));
			App.game.guiMgr.RegisterEvent("MainCityFunc_PetOpenTreasure", new GUIMgr.ButtonEvent(this.MainCityFunc_PetOpenTreasure));
			App.game.guiMgr.RegisterEvent("MainCityFunc_openTreasure", new GUIMgr.ButtonEvent(this.MainCityFunc_openTreasure));
			App.game.guiMgr.RegisterEvent("MainCityFunc_Seting", new GUIMgr.ButtonEvent(this.MainCityFunc_Seting));
			App.game.guiMgr.RegisterEvent("MainCityFunc_DailyTask", new GUIMgr.ButtonEvent(this.MainCityFunc_DailyTask));
			App.game.guiMgr.RegisterEvent("MainCityFunc_LeftArrow", new GUIMgr.ButtonEvent(this.MainCityFunc_LeftArrow));
			App.game.guiMgr.RegisterEvent("MainCityFunc_UpArrow", new GUIMgr.ButtonEvent(this.MainCityFunc_UpArrow));
			App.game.guiMgr.RegisterEvent("MainCityFunc_Mail", new GUIMgr.ButtonEvent(this.MainCityFunc_Mail));
			App.game.guiMgr.RegisterEvent("MainCityFunc_ShowShop", new GUIMgr.ButtonEvent(this.MainCityFunc_ShowShop));
			App.game.guiMgr.RegisterEvent("MainCityFunc_ShowTreasure", new GUIMgr.ButtonEvent(this.MainCityFunc_ShowTreasure));
			App.game.guiMgr.RegisterEvent("MainCityFunc_Recharge", new GUIMgr.ButtonEvent(this.MainCityFunc_Recharge));
			App.game.guiMgr.RegisterEvent("MainCityFunc_CloseShow", new GUIMgr.ButtonEvent(this.MainCityFunc_CloseShow));
			App.game.guiMgr.RegisterEvent("MainCityFunc_CloseTreasure", new GUIMgr.ButtonEvent(this.MainCityFunc_CloseTreasure));
			App.game.guiMgr.RegisterEvent("MainCityFunc_ShowSeting", new GUIMgr.ButtonEvent(this.MainCityFunc_ShowSeting));
			App.game.guiMgr.RegisterEvent("MainCityFunc_CloseSeting", new GUIMgr.ButtonEvent(this.MainCityFunc_CloseSeting));
			App.game.guiMgr.RegisterEvent("MainCityFunc_MenuTask", new GUIMgr.ButtonEvent(this.MainCityFunc_MenuTask));
			App.game.guiMgr.RegisterEvent("MainCityFunc_MenuLogin", new GUIMgr.ButtonEvent(this.MainCityFunc_MenuLogin));
			App.game.guiMgr.RegisterEvent("MainCityFunc_Banner", new GUIMgr.ButtonEvent(this.MainCityFunc_Banner));
			App.game.guiMgr.RegisterEvent("MainCityFunc_clickHelp", new GUIMgr.ButtonEvent(this.MainCityFunc_clickHelp));
			App.game.guiMgr.RegisterEvent("MainCityFunc_Hide", new GUIMgr.ButtonEvent(this.MainCityFunc_Hide));
			App.game.guiMgr.RegisterEvent("MainCityFunc_ChangeChat", new GUIMgr.ButtonEvent(this.MainCityFunc_ChangeChat));
			App.game.guiMgr.RegisterEvent("MainCityFunc_Fashion", new GUIMgr.ButtonEvent(this.MainCityFunc_Fashion));
			App.game.guiMgr.RegisterEvent("MainCityFunc_Announcement", new GUIMgr.ButtonEvent(this.MainCityFunc_Announcement));
			App.game.guiMgr.RegisterEvent("MainCityFunc_OpenMonthly", new GUIMgr.ButtonEvent(this.MainCityFunc_OpenMonthly));
			App.game.guiMgr.RegisterEvent("MainCityFunc_FirstCharge", new GUIMgr.ButtonEvent(this.MainCityFunc_FirstCharge));
			App.game.guiMgr.RegisterEvent("MainCityFunc_LuckyCat", new GUIMgr.ButtonEvent(this.MainCityFunc_LuckyCat));
			App.game.guiMgr.RegisterEvent("MainCityFunc_ActiveCode", new GUIMgr.ButtonEvent(this.MainCityFunc_ActiveCode));

			// This is a plain assignment, so it replaces any earlier bag callback instead of
			// adding to it.
			BagMgr.Instance.updateEquieTipEventCallBack = new BagMgr.UpdateEquieTipEvent(this.UpdateEquieTipEvent);
			// TimeUpdateEvent takes exactly one off activityHintTime per call, so the hint
			// countdown runs in units of these trigger calls.
			App.game.timeMgr.RegisterTimeTrigger(new TimeMgr.TimeTriggerEvent(this.TimeUpdateEvent));
			// The paused event passes the length of a pause, so the activity, pet and secret-shop
			// counters can catch up on time that no per-frame or trigger tick saw.
			App.game.timeMgr.RegisterTimePausedEvent(new TimeMgr.TimePausedEvent(this.TimePausedEvent));
			OnlineAwardModule.Instance.RegisterListener(this.OnOnlineAwardTimeChanged);
		}

		/// <summary>
		/// Undoes everything RegisterEvents set up, including the auto trigger that
		/// ActivityHintInit may have registered.
		/// </summary>
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_Chat");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_Task");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_Message");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_ClickTaskItem");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_ClickToShow");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_Click1");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_Click2");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_Click3");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_Click4");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_Click5");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_NewIcon");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_OpenTaskUI");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_CloseArea4");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_EquipItem");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_Equip");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_EquipTip");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_ActivityItem");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_OpenActivity");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_ShowItem");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_Friend");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_MapItem");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_FinishAni");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_TaskComplete");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_TaskAccept");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_TaskActive");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_Request");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_PetCheck");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_PetEnsure");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_Independent");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_SecretShop");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_CloseArea5");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_Shop");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_PetOpenTreasure");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_openTreasure");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_Seting");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_DailyTask");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_LeftArrow");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_UpArrow");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_Mail");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_ShowShop");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_ShowTreasure");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_Recharge");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_CloseShow");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_CloseTreasure");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_ShowSeting");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_CloseSeting");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_MenuTask");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_MenuLogin");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_Banner");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_clickHelp");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_Hide");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_ChangeChat");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_Fashion");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_Announcement");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_OpenMonthly");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_FirstCharge");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_LuckyCat");
			App.game.guiMgr.UnRegisterEvent("MainCityFunc_ActiveCode");
			// Clean Events
			BagMgr.Instance.ClearEquipTip();
			// A new delegate built over the same instance and method compares equal in .NET to the
			// one registered earlier, which is what lets this removal match the registration.
			App.game.timeMgr.UnRegisterTimeTrigger(new TimeMgr.TimeTriggerEvent(this.TimeUpdateEvent));
			App.game.timeMgr.UnRegisterTimePausedEvent(new TimeMgr.TimePausedEvent(this.TimePausedEvent));
			// ActivityHintInit may have scheduled TimeTriggerEvent. Removing it here stops it from
			// firing into a frame that has been unregistered.
			App.game.timeMgr.UnRegisterAutoTimeTrigger(new TimeMgr.TimeAutoTriggerEvent(this.TimeTriggerEvent));
			OnlineAwardModule.Instance.UnregisterListener(this.OnOnlineAwardTimeChanged);
		}

		/// <summary>
		/// Steps in order: request banner data, set up the menu, apply the guide arrow and activity
		/// hint, hook the task callbacks, fill in recent chat, hide the joystick, reset the
		/// level-gated icon flags, and clear the daily-task badge if all daily tasks are done.
		/// </summary>
		public override void Start()
		{
			base.Start();
			MsgGift.SendExtraData( gift.ExtraDataType.Banner );
			// On the first entry the menu comes from the server. Later entries reuse the held menu
			// data through ResponseMenuInfo(null).
			if (NeedInit)
			{
				MsgProfile.SendMenuInfo();
				NeedInit = false;
			}
			else
			{
				// needntguide stays true only for the duration of this call, so NewIcon events
				// handled meanwhile do not start guide or mail lookups for buttons that already
				// existed.
				needntguide = true;
				MsgProfile.ResponseMenuInfo(null);
				needntguide = false;
				// Writes the online-award time on the Activity item right away, without waiting
				// for the next OnOnlineAwardTimeChanged callback.
				GameObject obj = MainCityFunc.Instance.GetItemObject("Activity");
				if (obj != null)
				{
					obj.GetComponent<MainArea1Item>().BottomHint.transform.localScale = Vector3.one;
					obj.GetComponent<MainArea1Item>().BottomHint.text = OnlineAwardModule.Instance.GetLeftTime();
				}
			}

			GuideArrow();
			ActivityHintInit();

			// Each of these callbacks only re-sends a GUI event, and the matching handlers in this
			// class are empty.
			TaskMgr.Instance.completeTask = new TaskMgr.CompleteTask(this.CompleteTask);
			TaskMgr.Instance.acceptTask = new TaskMgr.AcceptTaskEvent(this.AcceptTaskEvent);
			TaskMgr.Instance.activeTask = new TaskMgr.ActiveTaskEvent(this.ActiveTaskEvent);

			PlatformHelper.SendTJPlacement("Main Menu");

			// Copies the stored messages with tag id 0 into the main-city chat, putting eight
			// spaces in front of each message text.
			List<Chat.MessageUI> messageUIArr = ChatFrame.GetChatMessageUIInfoByTagId(0);
			for (int num = 0; num < messageUIArr.Count; num++)
			{
				MainCityFunc.Instance.AddChatMessage(messageUIArr[num].typeName, messageUIArr[num].vipName, "        " + messageUIArr[num].message);
			}
			
			MainCityFunc.Instance.joystick.SetActive(false);
			// Clearing the flags makes FixedUpdate check the four level-gated icons again each
			// time the frame starts.
			hasOpenFashionButton	= false;
			hasOpenCounterpartButton= false;
			hasOpenWantedButton 	= false;
			hasOpenHomeLandButton	= false;

			// When every daily task is complete, the daily-task menu count is set to zero.
			if (TaskMgr.Instance.HasCompleteDailyTask())
			{
				App.game.localUserData.menuMgr.SetMenuInfoNum("dailytask", 0);
			}
		}
		
		/// <summary>
		/// For each feature, compares the player's level with a config value parsed by int.Parse; a
		/// missing or non-numeric value throws. Example: fasion_start_level "20" and level 19 calls
		/// showFashionIcon(false) on every fixed step. At level 20 it calls showFashionIcon(true)
		/// once and sets the flag, and the check stops.
		/// </summary>
		public override void FixedUpdate()
		{
			base.FixedUpdate();
			if(!hasOpenFashionButton){
				bool newFlag = App.game.localUserData.Level >= int.Parse(SysDef.GetConfig("fasion_start_level"));
				MainCityFunc.Instance.showFashionIcon(newFlag);
				if(newFlag){
					hasOpenFashionButton = true;
				}
			}
			if(!hasOpenWantedButton){
				bool newFlag = App.game.localUserData.Level >= int.Parse(SysDef.GetConfig("role_wing_open_level"));
				MainCityFunc.Instance.showWingIcon(newFlag);
				if(newFlag){
					hasOpenWantedButton = true;
				}
			}
			if(!hasOpenCounterpartButton){
				bool newFlag = App.game.localUserData.Level >= int.Parse(SysDef.GetConfig("counterpart_open_level"));
				MainCityFunc.Instance.ShowCounterpartIcon(newFlag);
				if(newFlag){
					hasOpenCounterpartButton = true;
				}
			}
			if(!hasOpenHomeLandButton){
				bool newFlag = App.game.localUserData.Level >= int.Parse(SysDef.GetConfig("homeland_level"));
				MainCityFunc.Instance.showHomeLandIcon(newFlag);
				if(newFlag){
					hasOpenHomeLandButton = true;
				}
			}
		}
		
		/// <summary>
		/// Does nothing when the queue is empty. If the current time is inside the head's window,
		/// it shows the hint, sets activityHintTime to the seconds left until the end, and
		/// schedules a trigger for the second entry's start. Otherwise it schedules a trigger for
		/// the head's start. Example: head 10:00–10:30 at 10:15 shows the hint with the seconds to
		/// 10:30; at 09:00 it only schedules 10:00.
		/// </summary>
		public void ActivityHintInit() {
			if (ActivityHintInfoList.Count > 0) {
				if (App.game.timeMgr.NowEarlierThanIt(ActivityHintInfoList[0].hour2.ToString(),
				                                      ActivityHintInfoList[0].min2.ToString())
				    &&
				    App.game.timeMgr.NowLaterThanIt(ActivityHintInfoList[0].hour1.ToString(),
				                                    ActivityHintInfoList[0].min1.ToString())) {
					MainCityFunc.Instance.ActivityHint.SetActive(true);
					MainCityFunc.Instance.ActivityHint_Title.text = ActivityHintInfoList[0].activityName;
					// The time label starts blank. TimeUpdateEvent fills it with the formatted
					// countdown on its next call.
					MainCityFunc.Instance.ActivityHint_Time.text = string.Empty;
					activityHintTime = App.game.timeMgr.CountSecondsToIt(ActivityHintInfoList[0].hour2,
					                                                     ActivityHintInfoList[0].min2);
					if (ActivityHintInfoList.Count > 1) {
						App.game.timeMgr.RegisterAutoTimeTrigger(ActivityHintInfoList[1].hour1,
						                                         ActivityHintInfoList[1].min1,
						                                         new TimeMgr.TimeAutoTriggerEvent(this.TimeTriggerEvent),
						                                         string.Empty);
					}
				}
				else {
					App.game.timeMgr.RegisterAutoTimeTrigger(ActivityHintInfoList[0].hour1,
					                                         ActivityHintInfoList[0].min1,
					                                         new TimeMgr.TimeAutoTriggerEvent(this.TimeTriggerEvent),
					                                         string.Empty);
				}
			}
		}

		/// <summary>
		/// Takes the pause length off each running counter. Example: activityHintTime 120 and a
		/// 200-second pause leaves -80, so the hint is hidden and the head entry removed. Only
		/// counters that were above zero are touched.
		/// </summary>
		private void TimePausedEvent(TimeSpan pausedTime)
		{
			if (activityHintTime > 0)
			{
				activityHintTime -= TimeMgr.TransTimeSpanToSeconds(pausedTime);
				if (activityHintTime <= 0)
				{
					MainCityFunc.Instance.ActivityHint.SetActive(false);
					ActivityHintInfoList.RemoveAt(0);
				}
			}
			if (App.game.localUserData.petFreeTime > 0)
			{
				App.game.localUserData.petFreeTime -= (int)TimeMgr.TransTimeSpanToSeconds(pausedTime);
				if (App.game.localUserData.petFreeTime <= 0){}
			}
			if (App.game.localUserData.SecretShopTime > 0)
			{
				App.game.localUserData.SecretShopTime -= (int)TimeMgr.TransTimeSpanToSeconds(pausedTime);
				// RefreshSecretShopTime either redraws the label or, once the time has run out,
				// hides the shop entry and closes the shop frame.
				RefreshSecretShopTime();
			}
		}

		
		/// <summary>
		/// At zero or below, it hides the secret-shop entry and closes and unregisters SecretShop
		/// if that frame is open. Otherwise it formats the remaining seconds as zero-padded
		/// HH:MM:SS. Example: 3725 gives hour 1, minute (3725%3600)/60 = 2, second 5, so
		/// "01:02:05". With more than 99 hours the hour part simply gets more digits.
		/// </summary>
		private void RefreshSecretShopTime()
		{
			if (App.game.localUserData.SecretShopTime <= 0)
			{
				MainCityFunc.Instance.SetSecretShow(false);
				if (SecretShopFrame.Instance != null){
					App.game.guiMgr.CloseFrame("SecretShop");
					SecretShopFrame.UnRegister();
				}
			}
			else
			{
				int hour = 0;
				int minute = 0;
				int second = 0;
				hour = App.game.localUserData.SecretShopTime/3600;			
				serializeStr.Remove(0, serializeStr.Length);
				if(hour < 10){
					serializeStr.Append("0");
				}
				serializeStr.Append(hour.ToString());
				serializeStr.Append(":");
				minute = (App.game.localUserData.SecretShopTime%3600)/60;
				if(minute < 10){
					serializeStr.Append("0");
				}
				serializeStr.Append(minute.ToString());
				serializeStr.Append(":");
				second = (App.game.localUserData.SecretShopTime%60);
				if(second < 10){
					serializeStr.Append("0");
				}
				serializeStr.Append(second.ToString());
				MainCityFunc.Instance.secretShopTime.text = serializeStr.ToString();
			}
		}
		
		/// <summary>
		/// Shows the shop entry and draws its time. It then takes the icon and localized name from
		/// the first s_menu_info row whose function is "secretShop". If there is no such row, the
		/// view keeps whatever icon and name it had.
		/// </summary>
		public void InitSecretShop(){
			MainCityFunc.Instance.SetSecretShow(true);
			RefreshSecretShopTime();
			List<s_menu_info.s_menu_info_data> result = s_menu_info.GetDataByQuery(new string[]{
				"function"
			}, new string[]{
				"=="
			}, new string[]{
				"secretShop"
			});
			if (result.Count > 0) {
				MainCityFunc.Instance.secretShopIcon.spriteName = result[0].icon;
				MainCityFunc.Instance.secretShopName.text = App.game.multiLangMgr.GetText(result[0].name, null);
			}	
		}
		
		
		
		/// <summary>
		/// This fires when the time set in ActivityHintInit is reached. If the head's countdown is
		/// still running, the head entry is dropped; otherwise it was already removed when its
		/// window ended. The hint is then evaluated again. Because of this, the list must not be
		/// changed elsewhere between the trigger being set and it firing.
		/// </summary>
		private void TimeTriggerEvent(string message) {
			if (activityHintTime > 0) {
				ActivityHintInfoList.RemoveAt(0);
			}
			ActivityHintInit();
		}
		
		/// <summary>
		/// Takes one off the countdown per call and writes the formatted value. When it reaches
		/// zero it hides the hint and drops the head, but it does not show the next entry. That
		/// happens when the trigger scheduled in ActivityHintInit fires TimeTriggerEvent.
		/// </summary>
		private void TimeUpdateEvent()
		{
			if (activityHintTime > 0)
			{
				--activityHintTime;
				MainCityFunc.Instance.ActivityHint_Time.text = CommonTools.FormatTime((int)activityHintTime);
				if (activityHintTime <= 0)
				{
					MainCityFunc.Instance.ActivityHint.SetActive(false);
					ActivityHintInfoList.RemoveAt(0);
				}
			}
		}

		/// <summary>
		/// The arrow stays visible while level is at or below fte_task_arrow. Example: with config
		/// 10, level 10 shows it and level 11 hides it.
		/// </summary>
		public void GuideArrow()
		{
			if (App.game.localUserData.Level > int.Parse(SysDef.GetConfig("fte_task_arrow")))
			{
				MainCityFunc.Instance.Arrow.gameObject.SetActive(false);
			}
			else
			{
				MainCityFunc.Instance.Arrow.gameObject.SetActive(true);
			}
		}
		
		public void NeedGuide()
		{
			// Update counts this down and hides Arrow2 after about two seconds.
			this.taskguidetime = 2f;
			MainCityFunc.Instance.Arrow2.gameObject.SetActive(true);
		}
		
		public override void Update()
		{
			base.Update();
			// UserControl runs before any other work in the frame, so movement and position sends
			// happen every frame the frame is updated.
			UserControl();
			if (taskguidetime > 0)
			{
				taskguidetime -= Time.deltaTime;
			}
			else
			{
				taskguidetime = 0;
				MainCityFunc.Instance.Arrow2.gameObject.SetActive(false);
			}
			
			// Removes one second only when more than a full second has built up, and keeps the
			// remainder. Example: deltas of 0.6 and 0.6 make 1.2, so one second is removed and 0.2
			// is kept.
			if (App.game.localUserData.SecretShopTime > 0){
				needRefreshSecretShopTime += Time.deltaTime;
				if ( needRefreshSecretShopTime > 1.0f) {
					App.game.localUserData.SecretShopTime--;	
					needRefreshSecretShopTime -= 1.0f;
					RefreshSecretShopTime();
				}	
			}
			// After the keyboard reports done with non-empty text, the text is filtered and
			// stripped of color tags, then sent on the channel chosen by curTalk. A curTalk other
			// than 1 or 3 sends nothing, but the keyboard is still released. Text that is done but
			// empty leaves touchKeyBoard set, so this check repeats on every frame.
			if (touchKeyBoard != null && touchKeyBoard.done && !string.IsNullOrEmpty(touchKeyBoard.text)) {
				string strSend = touchKeyBoard.text;
				strSend = CommonTools.TextFilter(strSend);
				strSend = CommonTools.RemoveStringColor(strSend);
				if (curTalk == 1) {
					MsgChat.SendMessage(chat.MessageType.WORLD, strSend, 0);
				} else if (curTalk == 3) {
					MsgChat.SendMessage(chat.MessageType.GROUP, strSend, 0);
				}
				touchKeyBoard = null;
			}
		}
		
		private void MainCityFunc_Click1(string msg)
		{
			this.ClickButton(msg);
		}
		
		private void MainCityFunc_Click2(string msg)
		{
			this.ClickButton(msg);
		}
		
		private void MainCityFunc_Click3(string msg)
		{
			this.ClickButton(msg);
		}
		
		/// <summary>
		/// Closes pop-up area 4 after the click and removes the close event that the "activities"
		/// branch of ClickButton registered for it.
		/// </summary>
		private void MainCityFunc_Click4(string msg)
		{
			this.ClickButton(msg);
			MainCityFunc.Instance.DisplayArea4 = false;
			App.game.guiMgr.UnRegisterCloseEvent("MainCityFunc");
		}
		
		/// <summary>
		/// Same as Click4, but for area 5 and the close event registered by the "treasure" branch.
		/// </summary>
		private void MainCityFunc_Click5(string msg)
		{
			this.ClickButton(msg);
			MainCityFunc.Instance.DisplayArea5 = false;
			App.game.guiMgr.UnRegisterCloseEvent("MainCityFunc");
		}
		
		private void MainCityFunc_Independent(string msg)
		{
            ClickButton(msg);
		}
		
		/// <summary>
		/// Ignores msg and always uses the "secretShop" key.
		/// </summary>
		private void MainCityFunc_SecretShop(string msg)
		{
			ClickButton("secretShop");
		}
		
		private void MainCityFunc_ActivityItem(string msg)
		{
			this.ClickButton("battle");
		}
		
		private void MainCityFunc_OpenActivity(string msg)
		{
			this.ClickButton("normalActivities");
		}
		
		private void MainCityFunc_Mail(string msg)
		{
			this.ClickButton("mail");
		}
		
		private void MainCityFunc_UpArrow(string msg)
		{
			MainCityFunc.Instance.HideTasks();
		}
		
		private void MainCityFunc_LeftArrow(string msg)
		{
			MainCityFunc.Instance.HideFuncs();
		}
		
		private void MainCityFunc_Seting(string msg)
		{
			this.ClickButton("seting");
		}
		
		private void MainCityFunc_DailyTask(string msg)
		{
			this.ClickButton("dailytask");
		}
		
		private void MainCityFunc_Shop(string msg)
		{
			this.ClickButton("store");
		}
		
		private void MainCityFunc_PetOpenTreasure(string msg)
		{
			this.ClickButton("petOpenTreasure");
		}
		
		private void MainCityFunc_openTreasure(string msg)
		{
			this.ClickButton("openTreasure");
		}
		
		/// <summary>
		/// Switches the menu between open and closed using the view's IsOpenMenu state.
		/// </summary>
		private void MainCityFunc_ShowItem(string msg)
		{
			if (MainCityFunc.Instance.IsOpenMenu)
			{
				MainCityFunc.Instance.CloseMenu();
			}
			else
			{
				MainCityFunc.Instance.OpenMenu();
			}
		}
		
		private void MainCityFunc_Friend(string msg)
		{
			this.ClickButton("friend");
		}
		
		private void MainCityFunc_MapItem(string msg)
		{
			this.ClickButton("map");
		}
		
		private void MainCityFunc_LuckyCat(string msg)
		{
			this.ClickButton("luckyCat");
		}
		
		private void MainCityFunc_ActiveCode(string msg)
		{
			this.ClickButton("activeCode");
		}
		
		private void MainCityFunc_FinishAni(string msg)
		{
			App.game.guideMgr.AutoDisplayFrame();
		}
		
		private void MainCityFunc_TaskComplete(string msg)
		{}
		
		private void MainCityFunc_TaskAccept(string msg)
		{}
		
		private void MainCityFunc_TaskActive(string msg)
		{}

		private void MainCityFunc_Request(string msg)
		{
			InviteFriendLogic.Instance.checkRoomList();
		}
		
		/// <summary>
		/// Tells the guide manager that a menu button appeared. For the mail button it also calls
		/// MsgMail.FindCloseMail. The whole handler is skipped while needntguide is set.
		/// </summary>
		private void MainCityFunc_NewIcon(string msg)
		{
			if (!this.needntguide)
			{
				App.game.guideMgr.MenuHasButton(msg);
				if (msg == "mail")
				{
					MsgMail.FindCloseMail();
				}
			}
		}
		
		private void MainCityFunc_CloseArea4(string msg)
		{
			MainCityFunc.Instance.DisplayArea4 = false;
		}
		
		private void MainCityFunc_CloseArea5(string msg)
		{
			MainCityFunc.Instance.DisplayArea5 = false;
		}
		
		/// <summary>
		/// msg carries the item id. Convert.ToInt32 throws on non-numeric text, and ids of zero or
		/// below are ignored.
		/// </summary>
		private void MainCityFunc_EquipItem(string msg)
		{
			int itemid = Convert.ToInt32(msg);
			if (itemid > 0)
			{
				ToolTipsMgr.Instance.CreateItemTips(itemid, 5);
			}
		}
		
		/// <summary>
		/// Order matters here. The chosen item is recorded and flagged, its pending tip is removed,
		/// and the visible tip is hidden before the wear request goes out. UpdateEquieTipEvent then
		/// either shows the next pending tip or clears the bag badge.
		/// </summary>
		private void MainCityFunc_Equip(string msg)
		{
			int itemid = Convert.ToInt32(msg);
			if (itemid > 0)
			{
				BagMgr.Instance.curEquipinfo = BagMgr.Instance.GetItemById(itemid);
				BagMgr.Instance.bEquipTip = true;
				BagMgr.Instance.RemoveEquipTipById(itemid);
				this.CloseEquipTip();
				MsgUserInfo.SendWear(itemid);
				UpdateEquieTipEvent();
			}
		}
		
		private void delegateGameObject(object ob)
		{}
		
		
		
		/// <summary>
		/// Maps a button key to its action and logs the key first. Keys without a case, and the
		/// "feed" and "samsara" cases, do nothing. Other handlers in this class funnel into this
		/// method, so renaming a key means updating those callers too.
		/// </summary>
		public void ClickButton(string ButtonEvent)
		{
			Debuger.Log("ClickButton : " + ButtonEvent);
			switch (ButtonEvent)
			{
			case "store":
				MsgShop.SendFindShopLab(MsgShop.ShopType.BASE, MsgShop.ShopTagType.other);
				break;
			case "platform":
				// On the "google" channel the activity frame opens. Any other channel goes to the
				// platform helper's "SetUpUser" call.
				if ("google".Equals(PlatformDefine.getChannel()))
				{
					GoogleActivityFrame.Register();
					App.game.guiMgr.ShowFrame("GoogleActivity");
				}
				else
				{
					PlatformHelper.call("SetUpUser");
				}
				break;
			case "friend":
				// A role id above -1 means a private chat is waiting, and that chat opens instead
				// of the friends frame.
				long num = ChatFrame.GetTheNewPrivateChatRoleId();
				if (num > -1L)
				{
					ChatFrame.ShowPrivateChat(num);
				}
				else
				{
					FriendsKrFrame.Register(true);
				}
				break;
			case "equip":
				EquipMgr.Instance.mEquipType = EquipTypeE.Strength;
				EquipMgr.Instance.mOpenEquipType = EquipRoleTypeE.Role;
				MsgEquipment.SendFindRoleEquip(true);
				break;
			case "skill":
				MsgSkill.SendSkillList();
				break;
			case "bag":
				BagFrame.Register();
				App.game.guiMgr.ShowFrame("Bag");
				break;
			case "pet":
				MsgPet.openPetType = MsgPet.OpenPetTypeE.Normal;
				// The pet frame is only registered and shown if it is not already open, but the
				// pet info request is sent every time.
				if (PetTapFrame.Instance == null)
				{
					PetTapFrame.Register();
					App.game.guiMgr.ShowFrame("WinTap");
				}
				MsgPet.SendFindPetInfo(0);
				break;
			case "map":
				SinglePveMapFrame.Register();
				// At exactly the guide_map_challenge level the map shown is map 1, not the current
				// map. Example: with config 5, level 5 opens map 1 and level 6 opens curMapId.
				if (App.game.localUserData.Level == int.Parse(SysDef.GetConfig("guide_map_challenge"))) {
					SinglePveMapMgr.Instance.ShowMap(1, 0);
				} else {
					SinglePveMapMgr.Instance.ShowMap(App.game.localUserData.SinglePveData.curMapId, 0);
				}
				App.game.localUserData.openSinglePveByMainButton = true;
				break;
			case "rank":
				// The NPC map id is saved before leaving the city, so it is still known after the
				// rank scene.
				if (App.game.sceneMgr.State is NpcSceneState)
				{
					NpcSceneState npcSceneState = App.game.sceneMgr.State as NpcSceneState;
					App.game.sceneMgr.SceneLastNpcMapId = npcSceneState.MapId;
				}
				MsgScene.SendLeaveCity();
				RankSceneState newState = new RankSceneState("obsidian_paihangbang", App.game.sceneMgr);
				App.game.sceneMgr.enterScene(newState);
				break;
			case "feed":
				break;
			case "resource":
				MsgPVE.SendResourceChallenge();
				break;
			case "crysis":
				// Asks for confirmation. The chosen button's id goes to DeleteRole.
				SelectDialogFrame.SelectDisplay("Are you sure want to delete this role?", string.Empty, "Cancel", "Sure", new SelectCallBack(MainCityFuncFrame.DeleteRole));
				break;
			case "wanted":
				MsgWanted.SendWantedListInfo();
				break;
			case "words":
				MsgConstellation.SendFindWords();
				break;
			case "samsara":
				break;
			case "cards":
				MsgCard.FindCardTemp();
				break;
			case "loginReward":
				MsgGift.SendFindInfo();
				break;
			case "targetReward":
				MsgGift.SendTargetList();
				break;
			case "task":
				TaskFrame.Register();
				App.game.guiMgr.ShowFrame("Task");
				TaskFrame.Instance.lastSelMainIndex = 0;
				TaskFrame.Instance.lastSelIndex = -1;
				TaskFrame.Instance.RefreshAcceptFrame();
				break;
			case "dailytask":
				MsgGift.SendSevenTargetDay(0);
				break;
			case "mail":
				MsgMail.FindMail();
				break;
			case "treasure":
				// Opens pop-up area 5 and moves its arrow horizontally under the treasure button.
				// It also registers a close event, so closing the main-city frame hides the area.
				MainCityFunc.Instance.DisplayArea5 = true;
				GameObject item = MainCityFunc.Instance.GetItemObject("treasure"); 
				Vector3 vector = MainCityFunc.Instance.popArrowIcon5.transform.position;
				vector.x = item.transform.position.x;
				MainCityFunc.Instance.popArrowIcon5.transform.position = vector;
				App.game.guiMgr.RegisterCloseEvent("MainCityFunc", new GUIMgr.ButtonEvent(this.MainCityFunc_CloseArea5));
				break;
			case "activities":
				// Same pattern as "treasure", but for area 4, its arrow and the activities button.
				MainCityFunc.Instance.DisplayArea4 = true;
				GameObject obj = MainCityFunc.Instance.GetItemObject("activities");
				Vector3 vector2 = MainCityFunc.Instance.popArrowIcon.transform.position;
				vector2.x = obj.transform.position.x;
				MainCityFunc.Instance.popArrowIcon.transform.position = vector2;
				App.game.guiMgr.RegisterCloseEvent("MainCityFunc", new GUIMgr.ButtonEvent(this.MainCityFunc_CloseArea4));
				break;
			case "giftStamina":
				ReceiveStaminaFrame.Register();
				ReceiveStaminaFrame.Instance.Show(false);
				break;
			case "announcement":
				DynamicAnnouncementFrame.Register();
				break;
			case "activeCode":
				ActiveCodeFrame.Register(true);
				break;
			case "sign":
				MsgActivities.SendFindSign();
				break;
			case "rechargeGift":
				NewPackageFrame.Register();
				App.game.guiMgr.ShowFrame("NewPackage");
				break;
			case "seting":
				SetingFrame.Register();
				App.game.guiMgr.ShowFrame("Seting");
				break;
			case "weapon":
				MsgWeapon.Show();
				break;
			case "luckyCat":
				MsgGift.SendCatShow();
				break;
			case "luckyRunner":
				MsgGift.SendGoldDrawShow();
				break;
			case "openTreasure":
				// Opening is skipped if the treasure frame already exists, so a second click does
				// not reset its tab.
				if (JPTreasureFrame.Instance == null) {
					JPTreasureFrame.Register();
					App.game.guiMgr.ShowFrame("JPTreasure");
					JPTreasureFrame.Instance.SetEquipTap();
				}	
				break;
			case "petOpenTreasure":
				// Players below open_treasure_lv get a localized tip that includes the required
				// level, and no frame opens.
				int level = int.Parse(SysDef.GetConfig("open_treasure_lv"));
				if (level <= App.game.localUserData.Level) {
					if (JPTreasureFrame.Instance == null) {
						JPTreasureFrame.Register();
						App.game.guiMgr.ShowFrame("JPTreasure");
						JPTreasureFrame.Instance.SetPetTap();
					}	
				} else {
					string str = App.game.multiLangMgr.GetText(10185, new string[]{level.ToString()});
					ObtainTipsFrame.AddStringTip(str);
				}
				break;
			case "Activity":
				MsgRechargeActivity.SendActivityShow(null);
				break;
			case "recharge":
				MsgPayment.RequestFirstRechargeList();
				break;
			case "battle":	// 战场
				MsgActivities.SendBattleActivities(false);
				break;
			case "normalActivities":	// 活动
				MsgActivities.SendBattleActivities(false, true);
				break;
			case "fashion":
				MsgProfile.SendProfileInfo(-1L);	
				MsgProfile.SendAttribute();
				break;
			case "dig":
				MsgDig.SendFindDig();
				break;
			case "guild":
				// A MyGuildId of 0 is treated as having no guild, so the guild list is requested
				// (from 0, 10 entries). Otherwise the player's own guild frame opens and the enter
				// and member checks are sent.
				if (App.game.localUserData.MyGuildId == 0){
					MsgGuild.FindGroupAll(0, 10);
				}else {
					MyGuildFrame.Register();
					App.game.guiMgr.ShowFrame("MyGuild");
					MsgMyGuild.SendEnterGroup();
					MsgMyGuild.CheckMemberUnhandle();
				}
				break;
			case "boss":
				MsgBoss.SendWorldBossMapEnter();
				break;
			case "pvp":
				MsgPVP.SendSinglePvp();
				break;
			case "wing":
				WingTapFrame.Register ();
				App.game.guiMgr.ShowFrame ("WinTap");
				break;
			case "guild_challenge":
				MsgGuildBattle.SendChallengeJoin();
				break;
			case "guild_pvp":
				MsgGuildBattle.SendBattleEnter();
				break;
			case "boss_one":
				// The config value is parsed as an integer and passed with 3 to the limit-enter
				// request.
				int rank = int.Parse(SysDef.GetConfig("boss_oneplayer_ui_paihang_renshu"));
				MsgExceedLimit.SendEnterLimit(rank, 3);
				break;
			case "pvp_biwu":
				MsgTournament.SendContestShow();
				break;
			case "secretShop":
				MsgShop.SendKakaoStoreList();
				break;
			case "homeland":
				MsgHomeland.RequestHomePage(App.game.localUserData.UserID);
				break;
			case "luckycard":
				MsgRaffle.RaffleEnter(30);
				break;
			case "chaos":
				MsgPVP.SendChaosPage ();
				break;
			case "pve_duoren":
				MsgCounterpart.RequestTitlePage();
				break;
			}
		}
		
		/// <summary>
		/// Does the same as the "task" case of ClickButton: it opens the task frame with the first
		/// main entry selected and no sub-entry, then refreshes it.
		/// </summary>
		private void MainCityFunc_OpenTaskUI(string msg)
		{
			TaskFrame.Register();
			App.game.guiMgr.ShowFrame("Task");
			TaskFrame.Instance.lastSelMainIndex = 0;
			TaskFrame.Instance.lastSelIndex = -1;
			TaskFrame.Instance.RefreshAcceptFrame();
		}
		
		private void MainCityFunc_Chat(string msg)
		{
			// Reads the s_talk_info row for the current channel to get its minimum level.
			s_talk_info.s_talk_info_data data = s_talk_info.GetDataById(this.curTalk);
			string str = string.Empty;
			if (App.game.localUserData.Level >= data.level)
			{
				// Channel 3 also requires a guild (MyGuildId not 0). Otherwise a localized tip is
				// shown and the keyboard is not opened.
				if (this.curTalk == 3 && App.game.localUserData.MyGuildId == 0)
				{
					str = App.game.multiLangMgr.GetText(7400387, null);
					ObtainTipsFrame.AddStringTip(str);
				}
				else
				{
					// Only opens the keyboard. Update sends the text once the keyboard reports
					// done.
					this.touchKeyBoard = TouchScreenKeyboard.Open(string.Empty, TouchScreenKeyboardType.Default);
				}
			}
			else
			{
				// Below the channel's level a tip carrying that level is shown. Example:
				// data.level 10 at player level 8 passes "10" into the text.
				str = App.game.multiLangMgr.GetText(700527, new string[]
				{
					data.level.ToString()
				});
				ObtainTipsFrame.AddStringTip(str);
			}
		}
		
		private void MainCityFunc_Task(string msg)
		{
			TaskFrame.Register();
			App.game.guiMgr.ShowFrame("Task");
			TaskFrame.Instance.lastSelMainIndex = 0;
			TaskFrame.Instance.lastSelIndex = -1;
			TaskFrame.Instance.RefreshAcceptFrame();
		}

		private void MainCityFunc_plugin(string msg)
		{
			SelectDialogFrame.SelectDisplay("Are you sure want to delete this role?", string.Empty, "Cancel", "Sure", new SelectCallBack(DeleteRole));
		}
		
		/// <summary>
		/// Dialog callback. Id 2 sends a delete request for the local user's id, and id 1 closes
		/// and unregisters the dialog. Any other id does nothing.
		/// </summary>
		private static void DeleteRole(int id)
		{
			if (id == 2)
			{
				MsgAccount.SendDeleteRole(App.game.localUserData.UserID);
			}
			else if (id == 1)
			{
				App.game.guiMgr.CloseFrame("SelectDialog");
				App.game.guiMgr.UnRegisterFrame("SelectDialog", false);
			}
		}
		
		private void MainCityFunc_Message(string msg)
		{
			ChatFrame.Register(true);
		}
		
		private void MainCityFunc_ClickToShow(string msg)
		{
		}
		
		/// <summary>
		/// Ignored while the view reports IsPlaying. Otherwise the id is looked up in order: main
		/// tasks, accepted branch tasks, then non-accepted branch tasks. The first match is sent to
		/// OnGotoTask, and no match does nothing.
		/// </summary>
		public void OnClickTask(string msg)
		{
			if (MainCityFunc.Instance.IsPlaying)
			{
				return;
			}

			int id = Convert.ToInt32(msg);
			TaskInfo info = null;
			info = TaskMgr.Instance.GetMainTaskInfoById(id);
			if (info != null)
			{
				TaskMgr.Instance.OnGotoTask(info);
				return;
			}
			
			info = TaskMgr.Instance.GetAcceptBranchById(id);
			if (info != null)
			{
				TaskMgr.Instance.OnGotoTask(info);
				return;
			}
			
			info = TaskMgr.Instance.GetNoAcceptBranchById(id);
			if (info != null)
			{
				TaskMgr.Instance.OnGotoTask(info);
				return;
			}
		}
		
		private void MainCityFunc_PetCheck(string msg)
		{
			PetTipLogic.Instance.RemoveTip();
		}
		
		private void MainCityFunc_PetEnsure(string msg)
		{
			PetTipLogic.Instance.RemoveTip();
		}
		
		/// <summary>
		/// Unless bfrist is set, the mail menu entry is removed when MailMgr says the icon should
		/// go. Otherwise the count label under the mail button is updated, or a "mailcount" badge
		/// is created at a fixed offset and half scale.
		/// </summary>
		public void UpdateMailCount(bool bfrist = false)
		{
			if(!bfrist && MailMgr.Instance.IsRemoveMailIcon())
			{
				App.game.localUserData.menuMgr.RemoveMenuList("mail");
				return;
			}
			GameObject mailobj = MainCityFunc.Instance.GetItemObject("mail");
			if (mailobj != null)
			{
				Transform trans = mailobj.transform.FindChild("mailcount#1");
				if (trans != null)
				{
					UILabel[] uilabs = trans.gameObject.GetComponentsInChildren<UILabel>(true);
					if (uilabs.Length > 0)
					{
						uilabs[0].text = App.game.localUserData.curMailNum.ToString();
					}
				}
				else
				{
					GameObject mailobject = App.game.resMgr.Instantiate("mailcount") as GameObject;
					if (mailobject != null)
					{
						mailobject.transform.parent = mailobj.transform;
						mailobject.transform.localPosition = new Vector3(23f, 30f, 0f);
						mailobject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
						UILabel labelcount = mailobject.GetComponentInChildren<UILabel>();
						if (labelcount)
						{
							labelcount.text = App.game.localUserData.curMailNum.ToString();
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Takes the first pending equip tip found by type, from 1 to 6. If the visible tip already
		/// shows an item of a different smalltype, it is left alone. Otherwise the tip object is
		/// reused or created, placed and filled in, and the bag badge is set to 1. If there are no
		/// pending tips, the tip is hidden and the badge set to 0. If tips are counted but none has
		/// a type from 1 to 6, nothing changes.
		/// </summary>
		public void UpdateEquieTipEvent()
		{
			if (BagMgr.Instance.GetRoleEquipTipCount() > 0)
			{
				BagInfo info = null;
				for (int i = 1; i <= 6; i++) {
					info = BagMgr.Instance.GetRoleEquipTipByType(i);
					if (info != null) {
						break;
					}
				}
				GameObject bagobj = MainCityFunc.Instance.GetItemObject("bag");
				if (bagobj != null && info != null)
				{
					s_item_info.s_item_info_data idata = s_item_info.GetDataById(info.itemId);
					if (idata != null)
					{	
						GameObject tipobj = MainCityFunc.Instance.equiptip;	
						if(tipobj != null) {
							// A scale x above zero is how this code recognizes a visible tip,
							// because CloseEquipTip hides it by scaling it to zero.
							if(tipobj.transform.localScale.x > 0){
								EquipTip tipinfo = tipobj.GetComponent<EquipTip>();
								if(tipinfo != null ) {
									s_item_info.s_item_info_data tipitem = s_item_info.GetDataById(tipinfo.itemid);
									if(tipitem != null && tipitem.smalltype != info.smalltype) {
										return;
									}
								}
							}
						}
						if(tipobj != null)
						{
							// The tip is parented three levels above the bag button, so it sits
							// outside the button's own container at (-225, 200).
							tipobj.transform.parent = bagobj.transform.parent.parent.parent;
							tipobj.transform.localPosition = new Vector3(-225f, 200f, 0f);
							tipobj.transform.localScale = new Vector3(1f, 1f, 1f);
							EquipTip equiptip = tipobj.GetComponent<EquipTip>();
							if(equiptip != null)
							{
								equiptip.Equipname.text = App.game.multiLangMgr.GetText(idata.name, null);
								equiptip.icon.SetTexture(idata.icon);
								equiptip.itemid = info.itemId;
								equiptip.SetQuality(idata.quality);
								equiptip.EquipItemEvent.Tag = info.itemId.ToString();
								equiptip.EquipEvent.Tag = info.itemId.ToString();
							}
						}
						else	
						{
							tipobj = App.game.resMgr.Instantiate("EquipTip") as GameObject;
							if(tipobj != null)
							{
								MainCityFunc.Instance.equiptip = tipobj;
								tipobj.transform.parent = bagobj.transform.parent.parent.parent;
								tipobj.transform.localPosition = new Vector3(-225f, 200f, 0f);
								tipobj.transform.localScale = new Vector3(1f, 1f, 1f);
								// Announces that the tip was created. MainCityFunc_EquipTip in
								// this class is empty.
								App.game.guiMgr.sendEvnet("MainCityFunc_EquipTip", string.Empty);
								EquipTip equiptip = tipobj.GetComponent<EquipTip>();
								if(equiptip != null)
								{
									equiptip.Equipname.text = App.game.multiLangMgr.GetText(idata.name, null);
									equiptip.icon.SetTexture(idata.icon);
									equiptip.itemid = info.itemId;
									equiptip.SetQuality(idata.quality);
									equiptip.EquipItemEvent.Tag = info.itemId.ToString();
									equiptip.EquipEvent.Tag = info.itemId.ToString();
								}
							}
						}
						App.game.localUserData.menuMgr.SetMenuInfoNum("bag", 1);
					}
				}
			}
			else
			{
				GameObject tipobj = MainCityFunc.Instance.equiptip;	
				if(tipobj != null) {
					tipobj.transform.localScale = new Vector3(0, 0, 0);
				}
				App.game.localUserData.menuMgr.SetMenuInfoNum("bag", 0);
			}
		}
		
		/// <summary>
		/// Hides by scaling to zero, not by deactivating, so the scale check in UpdateEquieTipEvent
		/// reads the tip as hidden.
		/// </summary>
		public void CloseEquipTip()
		{
			GameObject tipobj = MainCityFunc.Instance.equiptip;	
			if(tipobj != null) {
				tipobj.transform.localScale = new Vector3(0, 0, 0);
			}
		}
		
		/// <summary>
		/// Turns the joystick into a unit move direction, turned by a fixed angle, and throttles
		/// position sends. timetotal grows even on frames with no player object. A move is sent
		/// when issend is true and at least 0.3 s have passed since the last send.
		/// </summary>
		private void UserControl()
		{
			this.timetotal += Time.deltaTime;
			PlayerObject playerObject = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
			if (playerObject == null)
			{
				return;
			}
			// The joystick output is negated before use. Its length is discarded below, so only
			// its direction matters.
			Vector2 outputPosition = -UIJoystick.outputPosition;
			float radius = 40f;
			if (playerObject.GetCurrentStateId() == 2)
			{
				this.issend = true;
			}
			else
			{
				this.issend = false;
			}
			if (outputPosition.x != 0f || outputPosition.y != 0f)
			{              
				// num2 = r·|x|/len and num3 = r·|y|/len, giving a point on the radius-40 circle in
				// the stick's direction. The sign lines then restore each quadrant.
				double num2 = Math.Sqrt((double)((radius * radius) * outputPosition.x * outputPosition.x / (outputPosition.x * outputPosition.x + outputPosition.y * outputPosition.y)));
	            double num3 = Math.Sqrt((double)(radius * radius - num2 * num2));
	            if (outputPosition.x < 0f)
	            {
	                num2 *= -1.0;
	            }
	            if (outputPosition.y < 0f)
	            {
	                num3 *= -1.0;
	            }
	            double num4;
	            // The angle comes from atan together with a quadrant offset. With x exactly 0,
	            // atan of ±infinity gives π/2 or, through the second branch, -π/2 + 2π.
	            if (num2 >= 0.0 && num3 >= 0.0)
	            {
	                num4 = Math.Atan(num3 / num2);
	            }
	            else if (num2 >= 0.0 && num3 <= 0.0)
	            {
	                num4 = Math.Atan(num3 / num2) + 6.2831853071795862;
	            }
	            else
	            {
	                num4 = Math.Atan(num3 / num2) + 3.1415926535897931;
	            }
	            double num5 =Math.Sqrt(num2 * num2 + num3 * num3);
				float strafe;
				// The direction is turned by 15 degrees in PvP and tournament scenes and by 35
				// degrees elsewhere.
				if (App.game.sceneMgr.State is PvpSceneState || App.game.sceneMgr.State is TournamentSceneState)
				{
					strafe = 15f;
				}
				else
				{
					strafe = 35f;
				}
				// Example: direction (1,0) has angle 0. Turned 35° this gives (40·cos35,
				// 40·sin35), and after division by 40 about (0.819, 0, 0.574).
				num2 = num5 * Math.Cos(num4 + Math.PI * strafe / 180.0);
	            num3 = num5 * Math.Sin(num4 + Math.PI * strafe / 180.0);
	            Vector3 values = new Vector3((float)num2, 0f, (float)num3);
	            values /= radius;
				if (ActorBloodFrame.Instance != null)
				{
					ActorBloodFrame.Instance.HideNavigete();
				}
				ActorAction.Move(App.game.localUserData.UserID, values, false, false);
				this.issend = true;
			}
			else if (playerObject.GetCurrentStateId() == 2)
			{
				this.issend = false;
				ActorAction.StopMove(App.game.localUserData.UserID, playerObject.Position, playerObject.Rotation);
			}
			if (this.issend && this.timetotal >= timetotalB)
			{
				this.timetotal = 0f;
				MsgPlayer.SendPlayerMove(App.game.localUserData.UserID, playerObject.Position, false);
			}
		}

		private void MainCityFunc_EquipTip(string msg)
		{
			
		}
		private void CompleteTask(int taskId)
		{
			App.game.guiMgr.sendEvnet("MainCityFunc_TaskComplete", string.Empty);
		}

		private void AcceptTaskEvent(int taskId)
		{
			App.game.guiMgr.sendEvnet("MainCityFunc_TaskAccept", string.Empty);
		}
		

		private void ActiveTaskEvent(int taskId)
		{
			App.game.guiMgr.sendEvnet("MainCityFunc_TaskActive", string.Empty);
		}
		
		public bool CheckPetHint()
		{
			bool flag = false;
			if (App.game.localUserData.petFreeTime <= 0)
			{
			}
			else
			{
				BagInfo info = null;
				List<s_pet_info_info.s_pet_info_info_data> dataByQuery = null;
				int count = BagMgr.Instance.GetItemsCount();
				bool flag2 = false;
				int petidCount = App.game.localUserData.owePetId.Count;
				int petid = 0;
				for (int i = 0; i < count; i++)
				{
					info = BagMgr.Instance.GetItemByIndex(i);
					if (info.bigtype == 5)
					{
						flag2 = false;
						dataByQuery = s_pet_info_info.GetDataByQuery(new string[]
						{
	                        "decompose_itemid"
	                    }, new string[]
						{
	                        "=="
						}, new string[]
						{
	                        info.itemId.ToString()
						});
						if (dataByQuery.Count > 0)
						{
							for (int j = 0; j < petidCount; j++)
							{
								petid = App.game.localUserData.owePetId[j];
								if (petid == dataByQuery[0].type)
								{
									flag2 = true;
									break;
								}
							}
						}
					}
				}
			}
			return flag;
		}
		
		/// <summary>
		/// Makes the label visible and writes the online-award time on the Activity item, if that
		/// item exists.
		/// </summary>
		private void OnOnlineAwardTimeChanged(string leftTime)
		{
			GameObject activityObj = MainCityFunc.Instance.GetItemObject("Activity");
			if (activityObj != null)
			{
				activityObj.GetComponent<MainArea1Item>().BottomHint.transform.localScale = Vector3.one;
				activityObj.GetComponent<MainArea1Item>().BottomHint.text = leftTime;
			}
		}
		
		private void MainCityFunc_ShowShop(string msg)
		{
			ClickButton("store");
		}
		
		private void MainCityFunc_ShowTreasure(string msg)
		{
			ClickButton("petOpenTreasure");
		}
		
		private void MainCityFunc_Recharge(string msg)
		{
			ClickButton("recharge");
		}
		
		/// <summary>
		/// Hides the shop pop-up both by zero scale and by deactivating it.
		/// </summary>
		private void MainCityFunc_CloseShow(string msg)
		{
			MainCityFunc.Instance.showShop.localScale = Vector3.zero;
			MainCityFunc.Instance.showShop.gameObject.SetActive(false);
		}
		
		private void MainCityFunc_CloseTreasure(string msg)
		{
			MainCityFunc.Instance.showTreasure.localScale = Vector3.zero;
			MainCityFunc.Instance.showTreasure.gameObject.SetActive(false);
		}
		
		/// <summary>
		/// Shows the settings menu and scales the shop pop-up down. Unlike MainCityFunc_CloseShow,
		/// it does not deactivate the shop.
		/// </summary>
		private void MainCityFunc_ShowSeting(string msg)
		{
			MainCityFunc.Instance.menuSeting.localScale = Vector3.one;
			MainCityFunc.Instance.showShop.localScale = Vector3.zero;
		}
		
		private void MainCityFunc_CloseSeting(string msg)
		{
			MainCityFunc.Instance.menuSeting.localScale = Vector3.zero;
		}
		
		private void MainCityFunc_OpenMonthly(string msg)
		{
            MsgActivities.SendGFActivity();
		}
		
		private void MainCityFunc_FirstCharge(string msg)
		{
            MsgActivities.SendFirstRechargeActivity();
		}
		
		private void MainCityFunc_MenuTask(string msg)
		{
			ClickButton("targetReward");
		}
		
		private void MainCityFunc_MenuLogin(string msg)
		{
			ClickButton("sign");
		}

		/// <summary>
		/// Switches between channel 1 and channel 3. Any other value is left as it is, and the view
		/// is refreshed either way.
		/// </summary>
		private void MainCityFunc_ChangeChat(string msg)
		{
			if (this.curTalk == 1)
			{
				this.curTalk = 3;
			}
			else if (this.curTalk == 3)
			{
				this.curTalk = 1;
			}
			MainCityFunc.Instance.ChangeChat(this.curTalk);
		}
		
		private void MainCityFunc_Banner(string msg)
		{
			// int.Parse throws if the banner tag is not an integer.
			ClickBannerItem(int.Parse(msg));
		}
		
		private void MainCityFunc_clickHelp(string msg)
		{
			HelpMgr.Instance.checkHelpList();
			MainCityFunc.Instance.setHelpCount(0, true);
		}
		
		private void MainCityFunc_Hide(string msg)
		{
			MainCityFunc.Instance.HideBanner();
		}

		/// <summary>
		/// Sets openFashionUI before sending the same two requests as the "fashion" key in
		/// ClickButton, which does not set the flag.
		/// </summary>
		private void MainCityFunc_Fashion(string msg)
		{
			ProfileFrame.openFashionUI = true;
			MsgProfile.SendProfileInfo(-1L);
			MsgProfile.SendAttribute();
		}
		public void InitBannerInCity()
		{
		}
		
		/// <summary>
		/// Logs the id, then maps it to an action. Ids 2 and 4 both open "battle"; 3 and 5 both
		/// reach "petOpenTreasure", 3 by way of MainCityFunc_ShowTreasure. Any other id does
		/// nothing.
		/// </summary>
		private void ClickBannerItem(int id)
		{
			Debuger.LogError(id);
			switch(id)
			{
				case 1:
					DynamicAnnouncementFrame.Register();
					break;
				case 2:
					this.ClickButton("battle");
					break;
				case 3:
					this.MainCityFunc_ShowTreasure(string.Empty);
					break;
				case 4:
					this.ClickButton("battle");
					break;
				case 5:
					this.ClickButton("petOpenTreasure");
					break;
				default:
					break;
			}
		}
		
		private void MainCityFunc_Announcement(string msg)
		{
			ClickButton("announcement");
		}
	}
}
