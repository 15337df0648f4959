/*
 * Lists activities and turns an attend click into the matching server request. Its static tables
 * are shared with other frames. mapIDs maps resource dungeon ids to map strings and is filled once
 * from s_resource_fuben_info on the first Start. activityInfo maps activity ids to types and is
 * read by ActivityFrame. BattleActivity_Attend parses "type,activityId" and copies the subject
 * into static fields of other frames. It then checks the player level against open_level from the
 * activity JSON and switches on the type string. Other frames call showFrame(true) to bring the
 * list back after they close.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;

namespace Seed
{
    class ActivityListFrame : GUIFrame
    {

		/// <summary>
		/// Keys are resource dungeon ids. The attend handler reads keys 1 to 5 directly, so a table
		/// without one of them throws KeyNotFoundException there.
		/// </summary>
		public static System.Collections.Generic.Dictionary<int, string> mapIDs = new System.Collections.Generic.Dictionary<int, string>();
		/// <summary>
		/// ActivityFrame indexes this table by its static activityID.
		/// </summary>
		public static System.Collections.Generic.Dictionary<int, int> activityInfo = new System.Collections.Generic.Dictionary<int, int>();
		public static gift.ActivityType activityType;
		public static ActivityListFrame Instance = null;

		public ActivityListFrame(){
		}

        static public void Register(bool isopen = false)
        {
            App.game.guiMgr.RegisterFrame<ActivityListFrame>("ActivityList");
			if (isopen) {
				App.game.guiMgr.ShowFrame("ActivityList", false);
			}
        }

		static private System.Collections.Generic.Dictionary<string,int>activityKeys;
        static public void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("ActivityList", false);
        }

        public override void RegisterEvents()
        {
			Instance = this;
			App.game.guiMgr.RegisterEvent("ActivityList_close", BattleActivity_Close);
			App.game.guiMgr.RegisterEvent("ActivityList_attend", BattleActivity_Attend);
			
        }

        public override void UnRegisteEvents()
        {
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("ActivityList_close");
			App.game.guiMgr.UnRegisterEvent("ActivityList_attend");
        }

		/// <summary>
		/// Because this is static, the table is read only once per process, even across
		/// re-registrations. Without it, a second Start would hit duplicate keys in mapIDs.Add.
		/// </summary>
		private static bool hasInit = false;
        public override void Start()
        {
			InitMapIDs ();

			base.Start();
            //界面开始事件
        }
        public override void Update()
        {
            //界面更新事件
            base.Update();
        }

		//关闭活动界面 关闭按钮
		void BattleActivity_Close(string msg)
		{
			close();
		}
		
		//参加活动
		void BattleActivity_Attend(string msg)
		{
			if (msg != null) {
				string[] msgAry = msg.Split(',');
				// A message without a comma is ignored. A non-numeric type or id still throws in
				// int.Parse below.
				if (msgAry.Length < 2) {
					return;
				}
				string type = msgAry[0];
				string activityID = msgAry[1];

				Debuger.LogError("attend: " + msg);

				gift.ActivitySubject subject = new gift.ActivitySubject ();
				subject.type = (gift.ActivityType)(int.Parse (type));
				subject.activity_id = int.Parse (activityID);

				// These statics and TeamMgr.Instance.Type are set before the level check, so they
				// change even when entry is refused.
				activityType = subject.type;
				ActivityFrame.activityID = subject.activity_id;

				TeamMgr.Instance.Type = int.Parse(type);
			
				// Level gate: at level 25 with an open_level of 30, a tip with "30" is shown and
				// the method returns. Empty JSON skips the check.
				string jsonData = MsgActivities.getJasonAryByType (TeamMgr.Instance.Type, 0);
				if(!string.IsNullOrEmpty(jsonData))
				{
					JSONObject jo = JSONObject.Parse(jsonData);
					int open_level = (int)jo.GetNumberOrStr("open_level");
					if(App.game.localUserData.Level < open_level)
					{
						ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000384,
						new string[]{
						open_level.ToString()
						}
						));
						return;
					}
				}

					// The switch uses the raw type string. Types not listed fall to default and
					// send nothing.
					switch (type) {
						// Types 12 and 13 enter resource maps 1 and 2 as normal. Type 14 enters
						// map 3 with the exp task type.
						case "12":
						ResourceTaskFrame.type = resourceTaskType.normal;
						string mapId = mapIDs [1];
						MsgTask.SendEnterResource(mapId);
						break;
					case "13":
						ResourceTaskFrame.type = resourceTaskType.normal;
						string expMapId = mapIDs [2];
						MsgTask.SendEnterResource (expMapId);

						break;
					case "14":
						ResourceTaskFrame.type = resourceTaskType.exp;
						string goldMapId = mapIDs [3];
						MsgTask.SendEnterResource (goldMapId);
						break; 
					case "15":
						MsgGift.SendFindLucky(MsgGift.OpenTreasureTypeE.EquipActivity);
						break;
					case "16":
						MsgGift.SendFindLucky(MsgGift.OpenTreasureTypeE.PetActivity);
						break;
					case "17":
						NewPackageFrame.activityID = subject.activity_id;
						MsgRechargeActivity.SendActivityShow (subject);
						break;
					case "18":
						ActivityRewardInstructionFrame.activityID = subject.activity_id;
						ActivityRewardInstructionFrame.activityType = int.Parse(type);
						MsgRechargeActivity.SendActivityShow (subject);
						break;
					case "19":
						MsgRechargeActivity.SendActivityShow (subject);
						break;
					case "20":
						MsgRechargeActivity.SendActivityShow (subject);
						break;
					case "21":
						//boss

						MsgBoss.SendWorldBossPage();
						// Boss, single and multi battle entries unregister this list without
						// calling CloseFrame. The other branches leave it registered.
						UnRegister ();
					
						break;
					case "26":
						TeamCustomListFrame.resType = resourceTaskType.singleActivity;
						TeamCustomListFrame.mapIDs = mapIDs[4];
						MsgTeam.RequestBattleResource (activityType);
						UnRegister();
						break;
					case "27":
						TeamCustomListFrame.resType = resourceTaskType.multiActivity;
						TeamCustomListFrame.mapIDs = mapIDs[5];
						MsgTeam.RequestBattleResource (activityType);
						UnRegister();
						break;
					case "22":
					MsgTournament.SendContestShow();
						break;
						//轮回之塔
					case "23":
					// The tower type is stored on the enter frame and also sent, so the response
					// can be matched to 23 or 24.
					SamsaraTowerEnterFrame.type = 23;
					MsgSamsara.SendGetSamsara(23);
					break;
					case "24":
					SamsaraTowerEnterFrame.type = 24;
					MsgSamsara.SendGetSamsara(24);
					break;
					case "28":
						MsgGift.SendFindExchangeActivity ();
						break;
				//卡牌闪送
					case "29":
					MsgRechargeActivity.SendActivityShow (subject);
					break;
					case "30":
					MsgRechargeActivity.SendActivityShow (subject);
					break;
					case "31":
					MsgRechargeActivity.SendActivityShow (subject);
					break;
					case "32":
					MsgRechargeActivity.SendActivityShow (subject);
					break;
					case "33":
					MsgRechargeActivity.SendActivityShow (subject);
					break;
						//最强升级赛
					case "34":
					// Types 34 and 35 prepare the reward instruction frame the same way type 18
					// does, setting the type along with the id.
					ActivityRewardInstructionFrame.activityType = int.Parse(type);
					ActivityRewardInstructionFrame.activityID = subject.activity_id;
					MsgRechargeActivity.SendActivityShow (subject);
					break;
					case "35":
					ActivityRewardInstructionFrame.activityType = int.Parse(type);
					ActivityRewardInstructionFrame.activityID = subject.activity_id;
					MsgRechargeActivity.SendActivityShow (subject);
					break;
				default:
					break;
				
				}
			}
			
		}

		public void close(){
			App.game.guiMgr.CloseFrame("ActivityList");
			UnRegister();
		}

		//show or hide ActivityList
		public void showFrame(bool show){
			// Showing resets the list's scroll clipping. Hiding only closes the frame without
			// UnRegister, so Instance stays set for the caller to reopen it.
			if (show) {
				App.game.guiMgr.ShowFrame("ActivityList", false);
				ActivityList.Instance.controller.ResetClippingPosition();
			}else{
				App.game.guiMgr.CloseFrame("ActivityList");
			}
		}

		public void InitMapIDs()
		{
			if (hasInit)
				return;
			hasInit = true;
			// The dungeon table is loaded before its dataMap values are walked.
			s_resource_fuben_info.LoadAllData();			
			foreach(s_resource_fuben_info.s_resource_fuben_info_data value in 
			        s_resource_fuben_info.getInstance().dataMap.Values)
			{
				// Add throws on a repeated id, and hasInit ensures this loop runs only once.
				mapIDs.Add(value.id, value.pvemap);
			}
		}
	}
}
