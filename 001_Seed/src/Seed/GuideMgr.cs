/*
 * Drives a step-by-step tutorial from the s_guide_info table: game events select a row, InitGuide
 * shows it with a dimmed backdrop, raised widgets, arrows, dialog and skip button while dragging
 * and input are locked, and FinishGuide tears it down. EnterScene, OpenFrame, ReceiveButtonEvent
 * and MenuHasButton select rows through CheckGuide; TouchTrigger and KillAllMonsters only start
 * the current row of the active chain. CurkeyIndex holds the id that opened the chain and
 * CurEventIndex the current row. Finishing adds one to CurEventIndex, and AfterGuide starts that
 * next row at once when its condition is 0. Completed ids are kept in ComplatedGuide and sent
 * through MsgGuide.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
	public class GuideMgr
	{
		//=============membership=============
		public int CurkeyIndex = 0;
		/// <summary>
		/// Row id of the step being shown or expected next; 1000 is the reset value, and
		/// FinishGuide adds one to it so the steps of a chain run in id order.
		/// </summary>
		public int CurEventIndex = 1000;
		public int CurEventMax = 0;

		/// <summary>
		/// Row currently on screen; InitGuide sets it and FinishGuide nulls it, so the Finish
		/// methods and SkipCurrentGuide act only while a step is showing.
		/// </summary>
		s_guide_info.s_guide_info_data GuideInfo;
		/// <summary>
		/// Keys are completed guide ids, each stored with itself as value; filled from the is_save
		/// and skip lists and read by CheckGuide and by the prerequisite fields of button rows.
		/// </summary>
		public Dictionary<int, int> 	ComplatedGuide = new Dictionary<int, int>();
		public bool isProcessing = false;

		/// <summary>
		/// Frame named by the row's active_GUI; its Root is searched for the highlight, arrow and
		/// button paths.
		/// </summary>
		GUIFrame frame;

		/// <summary>
		/// Objects created for the current step and destroyed in FinishGuide; field_arrow also ends
		/// the step when the player reaches it in Update.
		/// </summary>
		GameObject black_background;
		GameObject gui_arrow;
		GameObject gui_effect;
		GameObject field_arrow;
		GameObject commmon_object;

		/// <summary>
		/// Set by OpenFrame while the scene name matches; makes the next CreateDialog play the
		/// opening talk first, once.
		/// </summary>
		bool isFirstScene;
		public bool enterTalk = false;
		//boss出生对话
		public bool faceBossTalk = false;
		/// <summary>
		/// Trigger passed to CollisionTrigger when the boss talk ends.
		/// </summary>
		int triggerID = 0;

		//=============membership=============

		//=============method=================
		public void Reset()
		{
			// Returns to no chain (CurkeyIndex 0) with no step in progress, re-enables dragging,
			// and makes the next AutoDisplayFrame call a skipped first call again.
			ComplatedGuide.Clear();
			CurkeyIndex = 0;
			CurEventIndex = 1000;
			CurEventMax = 0;
			SetProcessing(false);
			autoTimes = 0;
		}

		public bool isGuiding()
		{
			return isProcessing;
		}

		public void SetProcessing(bool flag)
		{
			// Single switch for the guide lock: each draggable view that exists gets CanDrag set
			// to the opposite of flag, so a step start must pass true and its finish false.
			isProcessing = flag;
			UIPanelController.CanDrag = !flag;
			if(EquipmentItems.Instance != null)
			{
				EquipmentItems.Instance.CanDrag = !flag;
			}
			if(Pass.Instance != null)
			{
				Pass.Instance.CanDrag = !flag;
			}
			if(SinglePveMap.Instance != null)
			{
				SinglePveMap.Instance.CanDrag = !flag;
			}
		}

		public bool HasCompleted(int guide_id)
		{
			return ComplatedGuide.ContainsKey(guide_id);
		}


		// Use this for initialization
		public void Start()
		{
			Reset();
		}
		
		public void Update()
		{
			// A field arrow ends the step once the local player is within 4 units in an NPC scene
			// or within 3 units elsewhere; the arrow is destroyed before FinishMoveToSpecialSpot
			// so this check cannot fire twice.
			if(field_arrow != null)
			{
				PlayerObject player = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
				if(player != null)
				{
					if((App.game.sceneMgr.State is NpcSceneState && CommonTools.DistanceOfTwoObject(field_arrow, player.model.baseModel, true) <= 4)
					   || (!(App.game.sceneMgr.State is NpcSceneState) && CommonTools.DistanceOfTwoObject(field_arrow, player.model.baseModel, true) <= 3))
					{
						App.game.resMgr.Destory(field_arrow);
						field_arrow = null;
						FinishMoveToSpecialSpot();
					}
				}
			}
			
			// While a field arrow is out, the backdrop is removed as soon as the player's state id
			// is 2 or 10.
			if(black_background != null)
			{
				PlayerObject player = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
				if(player != null)
				{
					if((int)player.GetCurrentStateId() == 2 || (int)player.GetCurrentStateId() == 10)
					{
						if(field_arrow != null)
						{
							App.game.resMgr.Destory(black_background.gameObject);
							black_background = null;
						}
					}
				}
			}
			
		}
		
		public void Shutdown()
		{
	
		}

		/// <summary>
		/// Returns every uncompleted row whose condition equals conditionType, walking ids 1 to the
		/// row count. While a chain is active (CurkeyIndex &gt; 0) only type 2 (frame open) and
		/// type 3 (button event) are searched; other types get null, which the callers treat as
		/// nothing to start.
		/// </summary>
		List<s_guide_info.s_guide_info_data> CheckGuide(int conditionType)
		{
			if(CurkeyIndex > 0 && conditionType != 2 && conditionType != 3)
			{
				return null;
			}

			List<s_guide_info.s_guide_info_data> ret = new List<s_guide_info.s_guide_info_data>();
			s_guide_info.s_guide_info_data data;
			for(int i = 1, count = s_guide_info.GetDataCount(); i <= count; ++i)
			{
				data = s_guide_info.GetDataById(i);
				if(data.condition == conditionType)
				{
					if(ComplatedGuide.ContainsKey(data.id))
					{
						continue;
					}
					
					ret.Add(data);
				}
			}
			return ret;
		}
		
		/// <summary>
		/// Runs at the end of FinishGuide with CurEventIndex already advanced; a condition 0 row is
		/// the automatic next step of a chain. Example: finishing row 1005 makes 1006 current, and
		/// if 1006 has condition 0 and is not completed it is shown at once.
		/// </summary>
		public void AfterGuide()
		{
			if(!ComplatedGuide.ContainsKey(CurEventIndex))
			{
				s_guide_info.s_guide_info_data data = s_guide_info.GetDataById(CurEventIndex);
				if(data != null && data.condition == 0)
				{
					InitGuide();
				}
			}	
		}
		
		
		/// <summary>
		/// Type 1 rows have condition_id "tag,level". Tag 0 matches any NPC scene; any other tag
		/// must equal the DuplicateId of a single-player PVE scene. The first match in id order
		/// becomes both the chain key and the current step.
		/// </summary>
		public void EnterScene()
		{
			if(isProcessing)
			{
				return;
			}

			List<s_guide_info.s_guide_info_data> flist = CheckGuide(1);
			if(flist == null)
			{
				return;
			}
			for(int i = 0, j = flist.Count; i < j; ++i)
			{
				s_guide_info.s_guide_info_data data = flist[i];
				string[] str = data.condition_id.Split(',');
				int tag = int.Parse(str[0]);
				int limitLevel = int.Parse(str[1]);

				// Rows above the player's level are passed over for now and can match on a later
				// call.
				if(App.game.localUserData.Level >= limitLevel)
				{
					if(tag == 0)
					{
						if((App.game.sceneMgr.State is NpcSceneState))
						{
							CurkeyIndex = data.id;
							CurEventIndex = data.id;
							InitGuide();
							break;
						}
					}
					else
					{
						if((App.game.sceneMgr.State is PveSceneState))
						{
							PveSceneState state = (PveSceneState)App.game.sceneMgr.State;
							if(state.isSingle && state.DuplicateId == tag)
							{
								CurkeyIndex = data.id;
								CurEventIndex = data.id;
								InitGuide();
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Type 2 rows have condition_id "frameId,level". The scene-name check runs before the
		/// isProcessing guard, so the first-scene flag is set even while a step is showing.
		/// CurkeyIndex is kept when a chain is already active, so a frame-open step can join the
		/// running chain.
		/// </summary>
		public void OpenFrame(string frameId)
		{
			if(App.game.sceneMgr.State != null 
			   && App.game.sceneMgr.State.GetSceneName() == "obsidian_xinshouyindao")
			{
				isFirstScene = true;
			}

			if(isProcessing)
			{
				return;
			}
			
			List<s_guide_info.s_guide_info_data> flist = CheckGuide(2);
			if(flist == null)
			{
				return;
			}
			for(int i = 0, j = flist.Count; i < j; ++i)
			{
				s_guide_info.s_guide_info_data data = flist[i];
				string[] str = data.condition_id.Split(',');
				string frame = str[0];
				int limitLevel = int.Parse(str[1]);
				
				if(App.game.localUserData.Level >= limitLevel)
				{
					if(frame .Equals(frameId))
					{
						if(CurkeyIndex <= 0)
						{
							CurkeyIndex = data.id;
						}
						CurEventIndex = data.id;
						InitGuide();

						// The treasure frame is marked as under guidance after InitGuide has run.
						if(frame.Equals("JPTreasure"))
						{
							if(JPTreasureFrame.Instance != null)
							{
								JPTreasureFrame.Instance.isGuide = true;
							}
						}

						break;
					}
				}
			}

		}

		/// <summary>
		/// Type 3 rows have condition_id "button,level" or "button,level,prerequisiteId". The
		/// task-item event never starts a guide.
		/// </summary>
		public void ReceiveButtonEvent(string eventName)
		{
			if(eventName == "MainCityFunc_ClickTaskItem")
			{
				return;
			}
			if(isProcessing)
			{
				return;
			}
			
			List<s_guide_info.s_guide_info_data> flist = CheckGuide(3);
			if(flist == null)
			{
				return;
			}
			for(int i = 0, j = flist.Count; i < j; ++i)
			{
				s_guide_info.s_guide_info_data data = flist[i];
				string[] str = data.condition_id.Split(',');
				string button = str[0];
				int limitLevel = int.Parse(str[1]);

				// An optional third field names a prerequisite guide; if it is not completed this
				// row is skipped.
				if(str.Length == 3)
				{
					if(!ComplatedGuide.ContainsKey(int.Parse(str[2])))
					{
						continue;
					}
				}

				if(App.game.localUserData.Level >= limitLevel)
				{
					if(button.Equals(eventName))
					{
						if(CurkeyIndex <= 0)
						{
							CurkeyIndex = data.id;
						}
						CurEventIndex = data.id;
						InitGuide();
						break;
					}
				}
			}

		}
		/// <summary>
		/// Type 4 rows use the same "button,level[,prerequisite]" layout, matched against a
		/// function name. Because CheckGuide searches type 4 only when no chain is active, this
		/// always opens a new chain, and it opens the main city menu before InitGuide builds the
		/// step.
		/// </summary>
		public void MenuHasButton(string function)
		{
			if(isProcessing)
			{
				return;
			}

			List<s_guide_info.s_guide_info_data> flist = CheckGuide(4);
			if(flist == null)
			{
				return;
			}
			for(int i = 0, j = flist.Count; i < j; ++i)
			{
				s_guide_info.s_guide_info_data data = flist[i];
				string[] str = data.condition_id.Split(',');
				string button = str[0];
				int limitLevel = int.Parse(str[1]);

				bool pre = true;
				// As in ReceiveButtonEvent, a missing prerequisite skips only this row.
				if(str.Length == 3)
				{
					if(!ComplatedGuide.ContainsKey(int.Parse(str[2])))
					{
						pre = false;
					}
				}

				if(pre)
				{
					if(App.game.localUserData.Level >= limitLevel)
					{
						if(button.Equals(function))
						{
							CurkeyIndex = data.id;
							CurEventIndex = data.id;
							if(null != MainCityFunc.Instance)
							{
								MainCityFunc.Instance.OpenMenu();
							}
							InitGuide();
							break;
						}
					}
				}
			}

			
		}

		/// <summary>
		/// Only continues the active chain: the current row must have condition 11 and a
		/// condition_id equal to CurkeyIndex. Example: a chain opened by row 1010 whose current row
		/// 1012 has condition 11 and condition_id "1010" starts 1012 here.
		/// </summary>
		public void TouchTrigger()
		{
			if(isProcessing)
			{
				return;
			}
			if(CurkeyIndex <= 0)
			{
				return;
			}
			Debuger.Log("TouchTrigger : " + CurEventIndex);
			s_guide_info.s_guide_info_data data = s_guide_info.GetDataById(CurEventIndex);
			if(data != null && data.condition == 11)
			{
				int tid = int.Parse(data.condition_id);
				if(tid  == CurkeyIndex)
				{
					InitGuide();
				}
			}
		}
		/// <summary>
		/// Same rule as TouchTrigger, for condition 12 rows.
		/// </summary>
		public void KillAllMonsters()
		{
			if(isProcessing)
			{
				return;
			}
			if(CurkeyIndex <= 0)
			{
				return;
			}
			Debuger.Log("TouchTrigger : " + CurEventIndex);
			s_guide_info.s_guide_info_data data = s_guide_info.GetDataById(CurEventIndex);
			if(data != null && data.condition == 12)
			{
				int tid = int.Parse(data.condition_id);
				if(tid  == CurkeyIndex)
				{
					InitGuide();
				}
			}
		}
		/// <summary>
		/// Shows the row at CurEventIndex, which every caller sets first. The isProcessing guard
		/// stops a second event from stacking a step on one already showing. Order matters:
		/// start_tag actions run first, then frames are disabled and input is stopped, and only
		/// then are the highlight, field arrow, dialog and skip button created.
		/// </summary>
		void InitGuide()
		{
			if(isProcessing)
			{
				return;
			}

			if(IWantStrongerFrame.Instance != null)
				IWantStrongerFrame.UnRegister();

			SetProcessing(true);
			if(PetTapFrame.Instance != null)
			{
				PetTapFrame.Instance.SetCtrlBottom();
			}
			if(JoyStickFrame.Instance != null)
			{
				JoyStickFrame.Instance.pressDown = false;
			}
			if(MainCityFuncFrame.Instance != null)
			{
				MainCityFunc.Instance.RestFuncs();
			}
			GuideInfo = s_guide_info.GetDataById(CurEventIndex);
			Debuger.Log(" InitGuide " + GuideInfo.id);


			if(GuideInfo != null)
			{
				//启动事件
				if(GuideInfo.start_tag != 0)
				{
					// start_tag picks a side action for the step; 0 or a value with no case does
					// nothing.
					switch(GuideInfo.start_tag)
					{
					case 1:		//开启陷阱自动攻击 
						joystickWarpper.Instance.controlisAttack = true;
						if(App.game.sceneMgr.State is BattleSceneState)
						{
							BattleSceneState state = App.game.sceneMgr.State as BattleSceneState;
							GameObject sceneobj = GameObject.Find("NpcTrigger0");
							if(sceneobj != null)
							{
								state.bumpTrigger(sceneobj, ObjectContainer.GetPlayerObject(App.game.localUserData.UserID).model.baseModel);
							}
						}
						break;
					case 2:		//开启自动战斗
						joystickWarpper.Instance.controlisSkill = true;
						break;
					case 3:		//加载提示冷却按钮
						// The PressButton object is made only for careers 2 and 3 and is parented
						// under the Skill2 button; FinishGuide destroys it.
						if(App.game.localUserData.Career == 2 ||
						   App.game.localUserData.Career == 3)
						{
							commmon_object = App.game.resMgr.Instantiate("PressButton") as GameObject;
							commmon_object.transform.parent = joystickWarpper.Instance.transform.FindChild("Camera/Panel/Right/Panel/AttackControl/Button(Skill2)");
							commmon_object.transform.localScale = Vector3.one;
							commmon_object.transform.localPosition = new Vector3(-135,52,0);
						}
						break;
					case 5:		//加载冷却提示
						joystickWarpper.Instance.AddGuide();
						break;
					case 11:
					case 12:
					case 13:
					case 14:
					case 15:
                    case 16:
                    case 17:
                    case 18:
						// Tags 11 to 18 are passed straight to OnDragItemByIndex.
						if(BattleActivityFrame.Instance != null)
						{
							BattleActivity.Instance.OnDragItemByIndex(GuideInfo.start_tag);
						}
						break;

					}
				}

				Debuger.Log("InitGuide : " + GuideInfo.id);

				//引导事件
				frame = null;
				
				//关闭所有控件
				//是否需要关闭所有面板
				if(!string.IsNullOrEmpty(GuideInfo.active_GUI))
				{
					// Frames are disabled only for rows that highlight a GUI; ActiveSpecialButton
					// later enables the one target collider.
					App.game.guiMgr.EnableALlFrames(false);
				}
				//停止摇杆
				if(UIJoystick.Instance != null)
				{
					UIJoystick.Instance.Stop();
				}				
				if(App.game.sceneMgr.State is NpcSceneState)
				{
					NpcSceneState state = (NpcSceneState)App.game.sceneMgr.State;
					state.EnableInput = false;
				}	
				//界面上提示
				if(!string.IsNullOrEmpty(GuideInfo.active_GUI))
				{
					CreateGuiInfo();
				}
				// Each part is built only when its column is non-empty, so a row can be
				// dialog-only, arrow-only or any mix.
				if(!string.IsNullOrEmpty(GuideInfo.field_arrow))
				{
					CreateFieldArrow();
				}
				//对话
				if(!string.IsNullOrEmpty(GuideInfo.dialog))
				{
					CreateDialog();
				}
				//跳过按钮
				if(!string.IsNullOrEmpty(GuideInfo.skip))
				{
					CreateSkip();
				}
				
			}
		}
		
		#region 创建
		/// <summary>
		/// Registers the skip frame on first use and shows it; SkipCurrentGuide and FinishGuide
		/// close and unregister it.
		/// </summary>
		void CreateSkip()
		{
			if(SkipGuideFrame.Instance == null)
			{
				App.game.guiMgr.RegisterFrame<SkipGuideFrame>("SkipGuide");
			}
			App.game.guiMgr.ShowFrame("SkipGuide");
		}

		/// <summary>
		/// Plays the opening story talk. The talk string is split on ',' into per-career groups and
		/// each group on '|' into text ids; with more than one group, the player's 1-based Career
		/// picks the group. When the talk ends, finishTalk calls CreateDialog again, which now
		/// passes its first-scene check because enterTalk is set.
		/// </summary>
		void CreateTalk()
		{
			TaskTalkFrame.Register();
			App.game.guiMgr.ShowFrame("TaskTalk");
			TaskTalkFrame.Instance.ClearTalks();
			string talkstr = "14001,14002,14003|14004,14005";
			string[] careerstr = talkstr.Split(',');
			int curCareer = 0;
			if(careerstr.Length > 1) { curCareer = App.game.localUserData.Career - 1; }
			string[] msgid = careerstr[curCareer].Split('|');
			foreach(string s in msgid)
			{
				TaskTalkFrame.Instance.AddTalk(Convert.ToInt32(s));
			}
			TaskTalkFrame.Instance.InitTalk();
			//通知结束剧情对话
			TaskTalkFrame.Instance.finishTalk = CreateDialog;
		}
		/// <summary>
		/// Uses the same group layout as CreateTalk: with Career 2 the second comma group is used
		/// and its pipe-separated ids are queued in order. The trigger id is stored so
		/// finishCreateBossBornTalk can fire it after the talk closes.
		/// </summary>
		public void createBossBornTalk(int triggerid)
		{
			faceBossTalk = true;
			triggerID = triggerid;
			TaskTalkFrame.Register();
			App.game.guiMgr.ShowFrame("TaskTalk");
			TaskTalkFrame.Instance.ClearTalks();
			string talkstr = "14006|14007|14008|14009|14010|14011|14012|14013,14014|14015|14016|14017|14018|14019|14020," +
							"14021|14022|14023|14024|14025|14026|14027|14028|14029|14030,14031|14032|14033|14034|14035|14036|14037|14038|14039";
			string[] careerstr = talkstr.Split(',');
			int curCareer = 0;
			if(careerstr.Length > 1) { curCareer = App.game.localUserData.Career - 1; }
			string[] msgid = careerstr[curCareer].Split('|');
			foreach(string s in msgid)
			{
				TaskTalkFrame.Instance.AddTalk(Convert.ToInt32(s));
			}
			TaskTalkFrame.Instance.InitTalk();
			//通知结束剧情对话
			TaskTalkFrame.Instance.finishTalk = finishCreateBossBornTalk;
		}
		void finishCreateBossBornTalk()
		{
			App.game.simulationMgr.SinglePveDataIns.CollisionTrigger(triggerID);
		}
		/// <summary>
		/// Fills the guide dialog list from the comma-separated dialog ids, optionally dims the
		/// screen and highlights light_area, swaps in the row's sound, then shows the dialog frame.
		/// </summary>
		void CreateDialog()
		{	
			// In the first scene the opening talk is inserted once before the first dialog, and
			// control comes back here through finishTalk.
			if(isFirstScene && !enterTalk)
			{
				CreateTalk();
				isFirstScene = false;
				enterTalk = true;
				return;
			}
			// The list is static and shared, so it is cleared before this row's ids are added.
			GuideDialogFrame.dialoglist.Clear();
			string[] dialogs = GuideInfo.dialog.Split(',');
			string[] dialog_positions = GuideInfo.dialog_position.Split(',');
			
			for(int i = 0, j = dialogs.Length; i < j; ++ i)
			{		
				GuideDialogFrame.dialoglist.Add(int.Parse(dialogs[i]));
			}

			if(GuideDialogFrame.Instance == null)			
			{
				GuideDialogFrame.Register();
			}

			// The guide dialog's own collider is turned off while an area is highlighted; the
			// depth 99 backdrop sits under the highlighted widgets, which are pushed up by 100.
			if(!string.IsNullOrEmpty(GuideInfo.light_area))
			{
				GuideDialog.Instance.boxCollider.enabled = false;
				//创建一个黑色背景
				int bagButtonId = 0;
				frame = App.game.guiMgr.getFrame(GuideInfo.active_GUI);
				Transform trans = frame.Root.transform.FindChild("Camera");
				
				black_background = App.game.resMgr.Instantiate("UISprite_Common_UIAtlas") as GameObject;
				black_background.transform.parent = trans;
				
				UISprite sprite = black_background.GetComponent<UISprite>();
				sprite.transform.localScale = new Vector3(1f,1f, 1f);
				sprite.transform.localPosition = Vector3.zero;				
				sprite.spriteName = "color";
				sprite.width = 2048;
				sprite.height = 2048;
				sprite.color = new Color(0, 0, 0, 120/255f);
				sprite.depth = 99;
				//强制提高深度
				string final_light_area = GuideInfo.light_area;
				// Bag rows name an item id in active_buttons, and the highlight path is rebuilt
				// from that item's page and slot. Example: page 1 and slot 3 give
				// .../bagObjs/page_1/item_3.
				if(GuideInfo.active_GUI == "Bag" && int.TryParse(GuideInfo.active_buttons, out bagButtonId))
				{
					final_light_area = "Camera/Panel/Center/bagObjsGroup/bagObjs/page_" + BagFrame.Instance.GetPageIndexById(bagButtonId) 
						+ "/item_" + BagFrame.Instance.GetItemIndexById(bagButtonId);
				}
				Debuger.Log("Create light_area : " + final_light_area);
				Transform t1 = frame.Root.transform.FindChild(final_light_area);
				UIWidget[] widgets = t1.GetComponentsInChildren<UIWidget>();
				foreach(UIWidget w in widgets)
				{
					w.depth += 100;
				}
			}
			
			// The prefab's own source is disabled and only its clip is used, through the shared
			// panel source; finish_tag 3 stops that source.
			if(!string.IsNullOrEmpty(GuideInfo.dialog_sound))
			{
				GameObject audio_object = App.game.resMgr.Instantiate(GuideInfo.dialog_sound) as GameObject;
				if(audio_object != null)
				{
					audio_object.GetComponent<AudioSource>().enabled = false;
					AudioClip clip = audio_object.GetComponent<AudioSource>().clip;
					AudioSource source = App.game.guiMgr.default_panle.GetComponent<AudioSource>();
					if(source != null)
					{
						source.clip = clip;
						source.volume = 1f;
						source.enabled = false;
						source.enabled = true;
					}
				}
			}
			
			App.game.guiMgr.ShowFrame("GuideDialog");
		}
		/// <summary>
		/// Builds the dim overlay for GUI steps: a 2048 x 2048 black sprite at 120/255 alpha and
		/// depth 99 under the frame's Camera, then raises the highlighted widgets by 100 so they
		/// draw above it. Example: a button at depth 5 becomes 105, and FinishGuide brings it back
		/// to 5.
		/// </summary>
		void CreateGuiInfo()
		{
			int bagButtonId = 0;
			frame = App.game.guiMgr.getFrame(GuideInfo.active_GUI);
			Transform trans = frame.Root.transform.FindChild("Camera");

			black_background = App.game.resMgr.Instantiate("UISprite_Common_UIAtlas") as GameObject;
			black_background.transform.parent = trans;

			UISprite sprite = black_background.GetComponent<UISprite>();
			sprite.transform.localScale = new Vector3(1f,1f, 1f);
			sprite.transform.localPosition = Vector3.zero;				
			sprite.spriteName = "color";
			sprite.width = 2048;
			sprite.height = 2048;
			sprite.color = new Color(0, 0, 0, 120/255f);


			sprite.depth = 99;
			//强制提高深度
			string final_light_area = GuideInfo.light_area;
			// Without light_area, the clickable button itself is highlighted.
			if(string.IsNullOrEmpty(final_light_area))
			{
				final_light_area = GuideInfo.active_buttons;
			}
			if(GuideInfo.active_GUI == "Bag" && int.TryParse(GuideInfo.active_buttons, out bagButtonId))
			{
				final_light_area = "Camera/Panel/Center/bagObjsGroup/bagObjs/page_" + BagFrame.Instance.GetPageIndexById(bagButtonId) 
					+ "/item_" + BagFrame.Instance.GetItemIndexById(bagButtonId);
			}
			Debuger.Log("Create light_area : " + final_light_area);
			Transform t1 = frame.Root.transform.FindChild(final_light_area);
			UIWidget[] widgets = t1.GetComponentsInChildren<UIWidget>();
			foreach(UIWidget w in widgets)
			{
				w.depth += 100;
			}

			string arraw_position = GuideInfo.arrow_position;
			if(string.IsNullOrEmpty(arraw_position))
			{
				arraw_position = GuideInfo.active_buttons;
			}
			// CreateGuideArrow also enables the target button's collider.
			CreateGuideArrow();
			Debuger.Log("Create arrow_position : " + arraw_position);
			Transform t2 = frame.Root.transform.FindChild(arraw_position);
		}
		void FlyStarCallBack()
		{
			FlyStarFrame.UnRegister();
		}
		/// <summary>
		/// arrow_position falls back to active_buttons; with neither set, no arrow is made and no
		/// collider is enabled.
		/// </summary>
		void CreateGuideArrow()
		{
			string arraw_position = GuideInfo.arrow_position;
			if(string.IsNullOrEmpty(arraw_position))
			{
				arraw_position = GuideInfo.active_buttons;
			}
			if(string.IsNullOrEmpty(arraw_position))
			{
				return;
			}

			// A negative rotation means no arrow, but the button is still activated below.
			int rotation = GuideInfo.arrow_rotation;
			if(rotation >= 0)
			{
				gui_arrow = App.game.resMgr.Instantiate("GuideArrow") as GameObject;
				Transform trans = frame.Root.transform.FindChild(arraw_position);
				gui_arrow.transform.parent = trans;
				gui_arrow.transform.localPosition = Vector3.zero;
				gui_arrow.transform.localScale = Vector3.one;
				gui_arrow.GetComponent<GUIModel>().UpCount = 0;
				// Rotation 0 sits below the target, 1 is turned 180 degrees and sits above, 2 is
				// turned -90 and sits to the left, 3 is turned 90 and sits to the right, each
				// moved arrow_offset away. Example: offset 40 with rotation 2 gives local position
				// (-40, 0, 0).
				switch(rotation)
				{
				case 0:
					gui_arrow.transform.localPosition -= new Vector3(0, GuideInfo.arrow_offset);
					break;
					
				case 1:
					gui_arrow.transform.localEulerAngles = new Vector3(0, 0, 180);
					gui_arrow.transform.localPosition += new Vector3(0, GuideInfo.arrow_offset);
					break;
					
				case 2:
					gui_arrow.transform.localEulerAngles = new Vector3(0, 0, -90);
					gui_arrow.transform.localPosition -= new Vector3(GuideInfo.arrow_offset, 0);
					break;
					
				case 3:
					gui_arrow.transform.localEulerAngles = new Vector3(0, 0, 90);
					gui_arrow.transform.localPosition -= new Vector3(- GuideInfo.arrow_offset, 0);
					break;
				}
				
			}
			
			
			//激活点击按钮
			ActiveSpecialButton();
		}

		void CreateFieldArrow()
		{
			field_arrow = App.game.resMgr.Instantiate("fx_shubiao_new") as GameObject;

			string[] pos = GuideInfo.field_arrow.Split(',');
			// field_arrow holds x,y,z in hundredths of a unit: "150,0,-320" places the marker at
			// (1.5, 0, -3.2).
			field_arrow.transform.position = new Vector3(int.Parse(pos[0]) / 100f, int.Parse(pos[1]) /100f, int.Parse(pos[2]) /100f);
		}
		#endregion

		/// <summary>
		/// Enables the BoxCollider on the active_buttons child of the step's frame so the target
		/// can be clicked while the step shows; it relies on frame being set by CreateGuiInfo.
		/// </summary>
		void ActiveSpecialButton()
		{
			if(GuideInfo != null && frame != null && frame.Root != null)
			{
				Debuger.Log(" ActiveSpecialButton : " + GuideInfo.active_buttons);
				frame.Root.transform.FindChild(GuideInfo.active_buttons).GetComponent<BoxCollider>().enabled = true;
			}
		}

		/// <summary>
		/// Undoes InitGuide: releases the lock, re-enables frames and NPC input, destroys the
		/// backdrop and arrows, lowers the raised widgets and closes the dialog and skip frames. It
		/// then records completions, runs finish_tag, advances CurEventIndex and lets AfterGuide
		/// start a chained step.
		/// </summary>
		void FinishGuide()
		{
			if(GuideInfo != null)
			{
				Debuger.Log("FinishGuide : " + GuideInfo.id);
				SetProcessing(false);
				if(PetTapFrame.Instance != null)
				{
					PetTapFrame.Instance.RecoverCtrlBottom();
				}
				App.game.guiMgr.EnableALlFrames(true);
				
				if(App.game.sceneMgr.State is NpcSceneState)
				{
					NpcSceneState state = (NpcSceneState)App.game.sceneMgr.State;
					state.EnableInput = true;
				}
				
				//删除所有特殊创建元素
				if(black_background != null)
				{
					App.game.resMgr.Destory(black_background.gameObject);
					black_background = null;
				}
				if(field_arrow != null)
				{
					App.game.resMgr.Destory(field_arrow);
					field_arrow = null;
				}
				
				//执行的是原帧操作
				if(!string.IsNullOrEmpty(GuideInfo.active_GUI))
				{
					if(frame != null && frame.Root != null)
					{
						string final_light_area = GuideInfo.light_area;
						if(string.IsNullOrEmpty(final_light_area))
						{
							final_light_area = GuideInfo.active_buttons;
						}
						Transform t1 = frame.Root.transform.FindChild(final_light_area);
						if(t1 != null)
						{
							UIWidget[] widgets = t1.GetComponentsInChildren<UIWidget>();
							foreach(UIWidget w in widgets)
							{
								// Lowers by 100 only widgets at depth 100 or more, reversing the
								// raise made in CreateGuiInfo or CreateDialog.
								if(w.depth >= 100)
								{
									w.depth -= 100;
								}
							}
						}
					}
					
					if(gui_arrow != null)
					{
						App.game.resMgr.Destory(gui_arrow.gameObject);
					}
					if(gui_effect != null)
					{
						App.game.resMgr.Destory(gui_effect.gameObject);
					}				
				}

				if(GuideDialogFrame.Instance != null)
				{
					App.game.guiMgr.CloseFrame("GuideDialog");
				}

				if(SkipGuideFrame.Instance != null)
				{
					App.game.guiMgr.CloseFrame("SkipGuide");
				}
				
				// is_save lists ids to mark complete, and a row that has it ends the chain by
				// clearing CurkeyIndex. Ids already present are not added twice, but all of them
				// are still sent.
				if(!string.IsNullOrEmpty(GuideInfo.is_save))
				{
					CurkeyIndex = 0;
					string[] savestr = GuideInfo.is_save.Split(',');
					List<int> savelist = new List<int>();
					for(int i = 0, j = savestr.Length; i < j; ++i)
					{
						int index = int.Parse(savestr[i]);
						if(!ComplatedGuide.ContainsKey(index))
						{
							ComplatedGuide.Add(index,index);
						}
						savelist.Add(index);
					}
					MsgGuide.SendCompleteGuide(savelist);

					if(SkipGuideFrame.Instance != null)
					{
						App.game.guiMgr.UnRegisterFrame("SkipGuide", false);
					}
				}
				
				if(commmon_object != null)
				{
					App.game.resMgr.Destory(commmon_object);
				}
				
				GameObject at_object = App.game.resMgr.Instantiate(GuideInfo.dialog_sound) as GameObject;
				if(at_object != null)
				{
					at_object.GetComponent<AudioSource>().enabled = false;
				}


				// finish_tag is read before GuideInfo is cleared; CurEventIndex then moves to the
				// next row id, the one AfterGuide checks.
				int tag = GuideInfo.finish_tag;
				GuideInfo = null;
				CurEventIndex ++;
				
				//处理其他事件
				if(tag >= 0)
				{
					// Tag 1 also ends the chain and flags new map and battle icons; tag 2 removes
					// the joystick guide; tag 3 stops the shared sound.
					switch(tag)
					{
					case 1:		//开启副本免控制
						if(MainCityFunc.Instance != null)
						{
							CurkeyIndex = 0;
							MainCityFunc.Instance.RefreshGuideEvent();
							App.game.guiMgr.sendEvnet("MainCityFunc_NewIcon", "map");
							App.game.guiMgr.sendEvnet("MainCityFunc_NewIcon", "battle");
						}
						break;
					case 2:		//开启自动战斗
						joystickWarpper.Instance.RemoveGuide();
						break;
					case 3:		//结束对话
						AudioSource source = App.game.guiMgr.default_panle.GetComponent<AudioSource>();
						if(source != null)
						{
							source.Stop();
						}
						break;
					}
				}
				AfterGuide();
			}
		}

		/// <summary>
		/// The skip column lists ids to mark complete and send, as is_save does, before FinishGuide
		/// runs the normal teardown and chaining.
		/// </summary>
		public void SkipCurrentGuide()
		{
			if(GuideInfo != null)
			{
				if(!string.IsNullOrEmpty(GuideInfo.skip))
				{
					CurkeyIndex = 0;
					string[] savestr = GuideInfo.skip.Split(',');
					List<int> savelist = new List<int>();
					for(int i = 0, j = savestr.Length; i < j; ++i)
					{
						int index = int.Parse(savestr[i]);
						if(!ComplatedGuide.ContainsKey(index))
						{
							ComplatedGuide.Add(index,index);
						}
						savelist.Add(index);
					}
					MsgGuide.SendCompleteGuide(savelist);
				}
				
				FinishGuide();
				
				if(SkipGuideFrame.Instance != null)
				{
					App.game.guiMgr.UnRegisterFrame("SkipGuide", false);
				}
			}
		}

		/// <summary>
		/// For steps that end on a click (finish_condition 1), an empty finish_condition_tag
		/// accepts any event except the skip and new-icon events; otherwise the event name must
		/// match. ReceiveButtonEvent runs afterwards, so once the step has finished and the lock is
		/// released, the same click can start the next type 3 row.
		/// </summary>
		public void FinishClickButton(string eventname)
		{
			Debuger.Log("FinishClickButton : " + eventname);
			if(App.game.sceneMgr.State is NpcSceneState && UIJoystick.Instance != null)
			{
				UIJoystick.Instance.ResetJoystick();
			}

			if(GuideInfo != null && GuideInfo.finish_condition == 1)
			{
				if(eventname == "MainCityFunc_NewIcon" || eventname == "SkipGuide_Skip")
				{
					//新手指引跳过时，不用点击点击按钮就完成新手指引
				}
				else if(string.IsNullOrEmpty(GuideInfo.finish_condition_tag))
				{
					FinishGuide();
				}
				else if(GuideInfo.finish_condition_tag == eventname)
				{
					FinishGuide();
				}
			}

			ReceiveButtonEvent(eventname);
		}

		/// <summary>
		/// Called from Update when the player reaches the field arrow; it ends only steps with
		/// finish_condition 2.
		/// </summary>
		public void FinishMoveToSpecialSpot()
		{
			Debuger.Log("FinishMoveToSpecialSpot");
			if(GuideInfo != null && GuideInfo.finish_condition == 2)
			{
				FinishGuide();
			}
		}

		/// <summary>
		/// Ends only steps with finish_condition 3.
		/// </summary>
		public void FinishBattle()
		{
			Debuger.Log("FinishBattle");
			if(GuideInfo != null && GuideInfo.finish_condition == 3)
			{
				FinishGuide();
			}
		}

		#region 角色升级自动开启
		/// <summary>
		/// Counts AutoDisplayFrame calls; Reset sets it back to 0.
		/// </summary>
		public int autoTimes;
		/// <summary>
		/// Maps a frame name to a request index; it is built once on first use and shared by all
		/// instances.
		/// </summary>
		static Dictionary<string,int> ei;
		public void AutoDisplayFrame()
		{
			//DO：直接打开界面
			s_auto_display_info.s_auto_display_info_data data;
			//第一次只获取界面，不打开界面
			int index;
			// The first call after Reset only increments the counter and returns; later calls look
			// up the row for the player's level.
			if((index=autoTimes++)==0)
				return;
			data = s_auto_display_info.GetDataById(App.game.localUserData.Level);
			if (data!=null)
			{
				var cp = data.frame;
				if(cp!=null)
				{
					if(ei==null)
					{
						ei=new Dictionary<string, int>(2)
						{
							{"CumulativeLandGift",0},{"Sign",1}
						};
					}
					// CumulativeLandGift sends the gift info request and Sign sends the sign-in
					// request; other frame names do nothing.
					if (ei.TryGetValue(cp,out index))
					{
						switch (index)
						{
							case 0:
								MsgGift.SendFindInfo();
								break;
							case 1:
								MsgActivities.SendFindSign();
								break;
						}
;					}
				}
			}
				
		}
		#endregion
	}

}
