/*
 * Runs a town map scene. RegisterRes registers frames and moves the city's music onto the "main"
 * audio source, Start sets up the camera, GUI and input listener, and LoadingFinish builds
 * level-gated portal effects from the city table. Each frame, Update counts down a pet follow
 * sound, fades in the music and cycles NPC idle animations. Screen input reaches
 * captureInputAction through the listener built in the constructor, and every raycast handler
 * gives up when the GUI layer is hit first. The static level-up code shares isDelay and can be
 * deferred through the loading screen, and UnRegisterRes destroys the portals that LoadPortal
 * created.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using Seed;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// MapId keys both the city sound lookup in RegisterRes and the portal lookup in LoadPortal.
    /// </summary>
    class NpcSceneState : SceneState
	{
		/// <summary>
		/// When false, captureInputAction drops every input action before dispatching it.
		/// </summary>
		public bool EnableInput = true;
		public string SceneName = string.Empty;

		/// <summary>
		/// Chooses the follow-up action that initGUI takes after the main frames open, for values 1
		/// to 10; any other value, including the default 0, adds nothing. initGUI reads it only
		/// from Start, so it must be set before Start.
		/// </summary>
		public int ShowOtherFrame = 0; // 该页面加载完以后要显示的界面

		/// <summary>
		/// Registered with the action manager in Start and unregistered in ShutDown.
		/// </summary>
		public InputActionListener inputActionListener;
		public int MapId;

		/// <summary>
		/// The AudioSource on the object named "main", reused for the city loop; it stays null when
		/// the sound resource fails to instantiate, which also keeps the fade in Update from
		/// running.
		/// </summary>
		private AudioSource soundSrc;
		/// <summary>
		/// Length of the music fade-in in seconds; beginSoundVolTime is the elapsed fade time and
		/// is reset to zero in RegisterRes.
		/// </summary>
		float changeSoundVolTime = 0.32f;
		float beginSoundVolTime = 0.0f;

		/// <summary>
		/// Shared countdown for all town NPCs; when it drops below zero, every NPC plays "idol",
		/// and it is refilled from npcAniIdolInterTime (4 seconds).
		/// </summary>
		private float curNpcAniIdolTime = 0.0f;
		private float npcAniIdolInterTime = 4.0f;

        /// <summary>
        /// Seconds until the next pet follow sound attempt; it restarts at 60 after each attempt.
        /// </summary>
        private float petFollowSoundTime = 60;

        /// <summary>
        /// One portal per comma-separated slot of the city row; portalObj stays hidden while the
        /// player's level is below openLv.
        /// </summary>
        public class CityInfo
        {
            public int openLv;
            public int portalId;
            public GameObject portalObj;
            public Vector3 pos = Vector3.zero;
        }

        /// <summary>
        /// Filled by LoadPortal, re-shown by ReloadCityProtal, and destroyed and emptied by
        /// UnRegisterRes.
        /// </summary>
        public List<CityInfo> cityInfoL = new List<CityInfo>();

        /// <summary>
        /// The listener is created active with its callback, but it receives nothing until Start
        /// registers it.
        /// </summary>
        public NpcSceneState(int mapId, string name, SceneMgr mgr)
            : base(name, mgr)
        {
            inputActionListener = new InputActionListener();
            inputActionListener.active = true;
            inputActionListener.callBack = new InputActionListener.InputActionCallBack(captureInputAction);

            SceneName = name;
            MapId = mapId;
        }


        /// <summary>
        /// Static so that showLevelUp, which may run later as a loading-screen callback, still sees
        /// the value that InitLevelup stored.
        /// </summary>
        static bool isDelay = false;

		
		/// <summary>
		/// Sends the activity flags, registers the GUI receiver and three frames, then hands the
		/// city sound clip to the "main" source at volume 0 so that Update can fade it in.
		/// </summary>
		public override	void RegisterRes( )
		{	
			base.RegisterRes();

            //进入城市时活动标志清空
            MsgActivities.SendBattleActivities(true, false);
			
            App.game.guiMgr.RegisterReceiver(new GUIMgr.ReceiveEvent(GUIEvent));

            MainPlayerInfoFrame.Register();
            MainCityFuncFrame.Register();
            PetFrame.Register();

            // The city row for this map supplies the sound resource path.
            s_city_info.s_city_info_data data = s_city_info.GetDataById(MapId);

            string sound_path = data.sound;
            GameObject soundobj = App.game.resMgr.Instantiate(sound_path) as GameObject;
            if (soundobj != null)
            {
                // The instantiated object's own source is disabled so that only the "main" source
                // plays the clip.
                soundobj.GetComponent<AudioSource>().enabled = false;
                AudioClip ac = soundobj.GetComponent<AudioSource>().clip;
                soundSrc = GameObject.Find("main").GetComponent<AudioSource>();
                soundSrc.loop = true;
                soundSrc.clip = ac;
                soundSrc.volume = 0;
                beginSoundVolTime = 0.0f;

                // Cycling an already enabled source off and on restarts it with the newly assigned
                // looping clip; a disabled source is left disabled.
                if (soundSrc.enabled)
                {
                    soundSrc.enabled = false;
                    soundSrc.enabled = true;
                }
            }
		}

		/// <summary>
		/// Reverses RegisterRes and then destroys the portal objects created by LoadPortal.
		/// </summary>
		public override	void UnRegisterRes( )
		{
            
			base.UnRegisterRes();
			
			// A fresh delegate for the same method on the same instance compares equal to the one
			// that was registered.
			App.game.guiMgr.UnRegisterReceiver(new GUIMgr.ReceiveEvent(GUIEvent));
			
			App.game.guiMgr.UnRegisterFrame("CommonDialog");

            MainPlayerInfoFrame.UnRegister();
            MainCityFuncFrame.UnRegister();

            // clear cityInfo
            for (int i = 0; i < cityInfoL.Count; i++)
            {
                // Entries without an effect object are skipped.
                if (null != cityInfoL[i].portalObj)
                {
                    App.game.resMgr.Destory(cityInfoL[i].portalObj);
                }
            }
            // Emptied so that ReloadCityProtal and a later LoadPortal never reach destroyed
            // objects.
            cityInfoL.Clear();

            InviteFriendLogic.Instance.RemoveAllInvitation();
        }

		/// <summary>
		/// Instantiates the four base character models, the click effect and both portal effects
		/// ahead of use; the returned objects are not kept.
		/// </summary>
		protected override void PreloadRes()
		{
			base.PreloadRes();

			App.game.resMgr.Instantiate("ch_pc_hou_base");
			App.game.resMgr.Instantiate("ch_pc_hu_base");
			App.game.resMgr.Instantiate("ch_pc_niu_base");
			App.game.resMgr.Instantiate("ch_pc_tu_base");
            App.game.resMgr.Instantiate("fx_shubiao_new_oneshot");


            App.game.resMgr.Instantiate("fx_npc_men_chuansong_hongse");
            App.game.resMgr.Instantiate("fx_npc_men_chuansong");


		}
		
		
		
		/// <summary>
		/// The camera is set before the GUI, and input is registered only after initGUI has run its
		/// ShowOtherFrame branch.
		/// </summary>
		public override void Start()
		{
			base.Start();

         	initCamera();
            initGUI();
		    initNpc();
					
			App.game.inputMgr.actionMgr.RegisterListener(inputActionListener);


            //进入城镇默认为无锁定怪物
            JoyStickFrame.isAutoAttack = false;

            PetTipLogic.Instance.ShowTip();

            // Turns off resource pooling while in town.
            App.game.resMgr.resPoolMgr.Enable = false;

            ActorData.ClearDamageData();
            PetTipLogic.Instance.RemoveAllTips();
		}

		/// <summary>
		/// Portals are built only after loading ends, and the server is then told that the scene
		/// has loaded.
		/// </summary>
		public override void LoadingFinish()
		{
            base.LoadingFinish();
            LoadPortal();

            MsgScene.SendLoadingSceneSuccess();
		}


        /// <summary>
        /// Splits three comma lists in parallel, pairing item i of openlevel with item i of cityid
        /// and effect. For example, openlevel "10,20", cityid "3,4" and effect "501,502" produce
        /// two portals. cityid and effect must hold at least as many items as openlevel, and every
        /// item must parse as an int.
        /// </summary>
        public void LoadPortal()
        {
            s_city_info.s_city_info_data _info = s_city_info.GetDataById(MapId);
            // Cleared first so that repeated calls do not add the portals twice.
            cityInfoL.Clear();
            // A null or empty openlevel means this city has no portals.
            if (!String.IsNullOrEmpty(_info.openlevel))
            {
                string[] _openLvL = _info.openlevel.Split(',');
                string[] _citys = _info.cityid.Split(',');
                string[] _effectIds = _info.effect.Split(',');
                int _effectId = 0;
                s_effect_info.s_effect_info_data _effectData = null;
                // Vector3 is a value type, so assigning _pos to cInfo.pos copies it, and reusing
                // _pos across iterations does not affect earlier entries.
                Vector3 _pos = Vector3.zero;
                for (int i = 0, max = _openLvL.Length; i < max; i++)
                {
                    CityInfo cInfo = new CityInfo();
                    cInfo.openLv = int.Parse(_openLvL[i]);
                    cInfo.portalId = int.Parse(_citys[i]);

                    _effectId = int.Parse(_effectIds[i]);
                    _effectData = s_effect_info.GetDataById(_effectId);
                    _pos.x = _effectData.hookPosX;
                    _pos.y = _effectData.hookPosY;
                    _pos.z = _effectData.hookPosZ;
                    cInfo.pos = _pos;
                    cInfo.portalObj = App.game.sceneMgr.effectManager.CreateEffect(_effectId, _pos, null, false);

                    // set active
                    if (App.game.localUserData.Level < cInfo.openLv)
                    {
                        cInfo.portalObj.SetActive(false);
                    }

                    cityInfoL.Add(cInfo);
                }
            }
        }

        /// <summary>
        /// Stops input delivery to this scene.
        /// </summary>
        public override void ShutDown( )
		{
			base.ShutDown();

			App.game.inputMgr.actionMgr.UnRegisterListener(inputActionListener);
		}
		
		public override void InitRole()
		{

		}
		
		
		/// <summary>
		/// Opens the blood frame and the two main frames and refreshes the task frame. Unless a
		/// guide is running, it then performs the follow-up chosen by ShowOtherFrame.
		/// </summary>
		private void initGUI() {
			

		    ActorBloodFrame.Register(true);

            App.game.guiMgr.ShowFrame("MainPlayerInfo");

            App.game.guiMgr.ShowFrame("MainCityFunc");

		    TaskMgr.Instance.RefreshCityTaskFrame();

            if (TaskMgr.Instance != null)
            {
                // If the main task targets the single PVE map, openSinglePveByMainButton is
                // cleared so that branch 3 will not reopen that map.
                TaskInfo currentSingleTask = TaskMgr.Instance.getMainTask();
                if (currentSingleTask != null && TaskMgr.Instance.getTargetMapID(currentSingleTask) == SinglePveMapFrame.mapID)
                {
                    App.game.localUserData.openSinglePveByMainButton = false;
                }
            }

            // While guiding, no follow-up frame or request is triggered.
            if (App.game.guideMgr.isGuiding()) return;

		    // Branches 1 and 7 act the same: after a PVE loss, they clear pveLost so that the
		    // advice frame shows only once.
		    if (ShowOtherFrame == 1)
		    {
                if (App.game.localUserData.pveLost)
                {
                    App.game.localUserData.pveLost = false;
                    IWantStrongerFrame.Register(true);
                }
		    }
            else if (ShowOtherFrame == 2)
		    {
		         if (MainCityFuncFrame.Instance != null)
                {
                    MainCityFuncFrame.Instance.ClickButton("battle");
                }
                MsgPVP.SendSinglePvp();
		    }
            else if (ShowOtherFrame == 3)
            {
            
                // A pending level-up takes precedence and also cancels reopening the PVE map. A
                // loss shows the advice frame instead of the map; otherwise the map opens at the
                // saved curMapId.
                if (App.game.localUserData.levelupFlag)
                {
                        InitLevelup(true);
                        App.game.localUserData.openSinglePveByMainButton = false;
                }
                else
                {
                    if (App.game.localUserData.pveLost)
                    {
                        App.game.localUserData.pveLost = false;
                        App.game.localUserData.openSinglePveByMainButton = false;
                        IWantStrongerFrame.Register(true);
                    }

                    if (App.game.localUserData.openSinglePveByMainButton)
                    {
                        SinglePveMapFrame.Register();
                        SinglePveMapMgr.Instance.ShowMap(App.game.localUserData.SinglePveData.curMapId, 0);
                    }
                }
            }
            else if (ShowOtherFrame == 4)
            {
                // 什么都不做，仅打开主界面
            }
            else if (ShowOtherFrame == 5)
            {
                MsgWanted.SendWantedListInfo();
            }
            else if (ShowOtherFrame == 6)
            {
                // After a loss the advice frame is shown; otherwise a cross-gate request is sent.
                if (App.game.localUserData.pveLost)
				{
                    App.game.localUserData.pveLost = false;
                    IWantStrongerFrame.Register(true);
				}
				else 
				{
                    MsgPass.SendFindCrossGate();
				}
            }
            else if (ShowOtherFrame == 7)
            {
                if (App.game.localUserData.pveLost)
                {
                    App.game.localUserData.pveLost = false;
                    IWantStrongerFrame.Register(true);
                }
            }
            else if (ShowOtherFrame == 8)
            {
                MsgGuildBattle.SendChallengeJoin();
            }
            else if (ShowOtherFrame == 9)
            {
                MsgTournament.SendContestShow();
            }else if(ShowOtherFrame == 10)
            {
                if (null != MainCityFuncFrame.Instance){
                    MainCityFuncFrame.Instance.ClickButton("chaos");
                }
                MsgPVP.SendChaosPage();

            }
		}

		/// <summary>
		/// Any GUI event other than the three task navigation events halts the local player with a
		/// "breath" stop action and hides the navigation marker, so task clicks can keep pathing
		/// alive.
		/// </summary>
		private void GUIEvent(string eventName, string message) {	
            if (eventName != "MainCityFunc_ClickTaskItem"
                && eventName != "DailyTask_Go" && eventName != "Task_Ok")
            {
                PlayerObject obj = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
                if (obj != null)
                {
                    GameAction action = new GameStopMoveAction(obj.Position, obj.Rotation);
                    action.tag = "breath";
                    obj.SetGameAction(action);

                    if (ActorBloodFrame.Instance != null)
                    {
                       ActorBloodFrame.Instance.HideNavigete();
                    }
                }
            }
		}
		
		private void initNpc() {
          
		}
		
		/// <summary>
		/// Replaces the scene's own "Main Camera" with the scene manager's camera angle and field
		/// of view from config.
		/// </summary>
		private void initCamera() {
            // 调整镜头到固定视角
			GameObject mainCamera = GameObject.Find("Main Camera");
			if (mainCamera != null)
			{
				GameObject.Destroy(mainCamera);
			}
			
			// The config holds "x,y,z" Euler angles parsed with the invariant culture, so
			// "30,45,0" gives (30, 45, 0); the two scenes named below mirror the yaw to (30, -45,
			// 0).
			string cameraStr = SysDef.GetConfig("camera_rotation_city");
			string[] cameraParams = cameraStr.Split(',');
			Vector3 cameraVector = new Vector3(float.Parse(cameraParams[0], CultureInfo.InvariantCulture), float.Parse(cameraParams[1], CultureInfo.InvariantCulture), float.Parse(cameraParams[2], CultureInfo.InvariantCulture));
			if(sceneName == "obsidian_yingdi" || sceneName== "obsidian_xianjing01")
			{
				cameraVector = new Vector3(cameraVector.x, -cameraVector.y, cameraVector.z);
			}

			App.game.sceneMgr.sceneCamera.MainCamera.transform.localEulerAngles = cameraVector;
			
			// The field of view is also a culture-invariant float from config.
			string fov = SysDef.GetConfig("camera_fieldOfView_city");
			float fieldOfView = float.Parse(fov, CultureInfo.InvariantCulture);
			App.game.sceneMgr.sceneCamera.MainCamera.GetComponent<Camera>().fieldOfView = fieldOfView;

		}

		public override void Update()
		{
			base.Update();

            #region 宠物跟随音效

            // Counts down from 60 seconds; once the count is below zero, one play is attempted and
            // the timer resets whether or not the sound played.
            if (petFollowSoundTime >= 0)
            {
                petFollowSoundTime -= Time.deltaTime;
            }
            else
            {
                // This is skipped while a task talk or the single PVE map is open, or when no pet
                // is following.
                if (TaskTalk.Instance == null && SinglePveMap.Instance == null && App.game.localUserData.actorData.followPet != null)
                {
                    s_pet_info_info.s_pet_info_info_data petInfo = s_pet_info_info.GetDataById(App.game.localUserData.actorData.followPet.PetId);
                    if (petInfo != null)
                    {
                        string follow_sound_path = petInfo.sound_gensui;
                        App.game.sceneMgr.soundManager.PlaySoundbychance(follow_sound_path, 100, true);
                    }
                }
                petFollowSoundTime = 60;
            }
            #endregion

            // 场景怪物音效音量降低为原来的1/8
            if (soundSrc != null && beginSoundVolTime < changeSoundVolTime)
            {
                beginSoundVolTime += Time.deltaTime;
                if (beginSoundVolTime < changeSoundVolTime)
                {
                    soundSrc.volume = beginSoundVolTime / (changeSoundVolTime * 8.0f);
                }
                else
                {
                    soundSrc.volume = 0.32f;
                }
            }

            // 城镇场景中的npc播放idle动作
            curNpcAniIdolTime -= Time.deltaTime;
            // Entries in NpcObjectList are treated as PlayerObject.
            PlayerObject obj = null;
            for (int i = 0; i < NpcObjectList.Count; i++)
            {
                obj = NpcObjectList[i] as PlayerObject;
                // Any NPC that has stopped animating returns to looping "breath" and restarts the
                // shared countdown, which delays the next "idol" for every NPC.
                if (obj.aniController.IsPlaying() == false)
                {
                    // 播放idle
                    curNpcAniIdolTime = npcAniIdolInterTime;
                    obj.aniController.CrossfadeAnimation("breath", 0.1f, true, false, true);
                }
            }

            // When the countdown expires, all NPCs cross-fade to a non-looping "idol"; as each one
            // finishes, the check above puts it back on "breath".
            if (curNpcAniIdolTime < 0.0f)
            {
                curNpcAniIdolTime = npcAniIdolInterTime;

                for (int i = 0; i < NpcObjectList.Count; i++)
                {
                    obj = NpcObjectList[i] as PlayerObject;
                    obj.aniController.CrossfadeAnimation("idol", 0.1f, false, false, true);
                }
            }
		}

		/// <summary>
		/// Sends a move order for the local player to the given world position.
		/// </summary>
		public void PlayerMoveTo(Vector3 pos)
		{
            ActorAction.Move(App.game.localUserData.UserID, pos, false, true);
		}
		
		/// <summary>
		/// Dispatches clicks, drags and releases; only clicks ask moveOnscene for the player and
		/// NPC handling.
		/// </summary>
		private void captureInputAction(InputAction inputAction)
		{
			if (!EnableInput)
			{
				return;
			}
			
			switch(inputAction.id)
			{
				case (int)INPUT_ACTION_ID.IA_ONEPOINT_CLICK:
                    {
                        InputOnePointClickAction inputOnePointClickAction = inputAction as InputOnePointClickAction;
                        moveOnscene(inputOnePointClickAction.screenPos, true);
                        // Taps whose y exceeds the keyboard area's height dismiss any open touch
                        // keyboard in these three frames.
                        if (MainCityFuncFrame.Instance != null && MainCityFuncFrame.Instance.touchKeyBoard != null)
                        {
                            if (inputOnePointClickAction.screenPos.y > TouchScreenKeyboard.area.size.y)
                            {
                                MainCityFuncFrame.Instance.touchKeyBoard.active = false;
                                MainCityFuncFrame.Instance.touchKeyBoard = null;
                            }
                        }
                        if (TeamRoomFrame.Instance != null && TeamRoomFrame.Instance.touchKeyBoard != null)
                        {
                            if (inputOnePointClickAction.screenPos.y > TouchScreenKeyboard.area.size.y)
                            {
                                TeamRoomFrame.Instance.touchKeyBoard.active = false;
                                TeamRoomFrame.Instance.touchKeyBoard = null;
                            }
                        }
                        if (TeamMultiRoomFrame.Instance != null && TeamMultiRoomFrame.Instance.touchKeyBoard != null)
                        {
                            if (inputOnePointClickAction.screenPos.y > TouchScreenKeyboard.area.size.y)
                            {
                                TeamMultiRoomFrame.Instance.touchKeyBoard.active = false;
                                TeamMultiRoomFrame.Instance.touchKeyBoard = null;
                            }
                        }
                    }
					break;
					
				case (int) INPUT_ACTION_ID.IA_ONEPOINT_DAGGLE:
					{
						InputOnePointDaggleAction inputOnePointDaggleAction = inputAction as InputOnePointDaggleAction;
						// Drags pass playEffect false, so moveOnscene only checks the GUI and
						// ground hits.
						this.moveOnscene(inputOnePointDaggleAction.screenPos, false);
					}
					break;

                case (int)INPUT_ACTION_ID.IA_ONEPOINT_CANCELED:
                    InputOnePointCanceledAction keyup = inputAction as InputOnePointCanceledAction;
                    // Releases are routed to KeyUp for NPC interaction.
                    KeyUp(keyup.screenPos);
                    break;
                default:
                    break;					
			}
		}

        /// <summary>
        /// Handles a released touch. A GUI hit aborts. An NPC hit that is not the portal NPC is
        /// sent to TaskMgr.ClickNpc, and client id 1014 also sends the activity request and stops
        /// the player where they stand.
        /// </summary>
        void KeyUp(Vector3 screenPos)
        {

            Camera mainCamera = App.game.sceneMgr.sceneCamera.MainCamera;
            Camera uiCamera = App.game.guiMgr.UICamera;


            var uiray = uiCamera.ScreenPointToRay(new Vector3(screenPos.x, screenPos.y, 0));
            var uihit = new RaycastHit();
            int layerNumGUI = 1 << LayerMask.NameToLayer("GUI");
            Physics.Raycast(uiray, out uihit, 5000, layerNumGUI);
            // A miss leaves RaycastHit at its default, whose point is Vector3.zero, so a zero
            // point is treated as no hit.
            if (!uihit.point.Equals(Vector3.zero)) return;

            //npc
            var ray = mainCamera.ScreenPointToRay(new Vector3(screenPos.x, screenPos.y, 0));
            var hit = new RaycastHit();
            int layerNumPlayer = 1 << LayerMask.NameToLayer("NPC");
            Physics.Raycast(ray, out hit, 5000, layerNumPlayer);
            if (!hit.point.Equals(Vector3.zero))
            {
                if (hit.collider.gameObject.GetComponent<AnimationController>() != null)
                {
                    AnimationController arr = hit.collider.gameObject.GetComponent<AnimationController>() as AnimationController;
                    if (arr.ownerId != App.game.localUserData.UserID)
                    {
                        PlayerObject obj = ObjectContainer.GetPlayerObject(arr.ownerId);
                        // The portal NPC's client id comes from config; that NPC is handled in
                        // moveOnscene and not as a task click.
                        int portal = int.Parse(SysDef.GetConfig("maincity_map_portal"));
                        if (portal != obj.actorData.clientId)
                        {
                            TaskMgr.Instance.ClickNpc(obj.actorData.clientId);
                        }

                        //活动
                        if (obj.actorData.clientId == 1014)
                        {
                            MsgActivities.SendBattleActivities(false, false);
                            //让玩家停止移动 
                            PlayerObject player = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
                            ActorAction.StopMove(App.game.localUserData.UserID, player.Position, player.Rotation);
                        }

                    }
                }
                return;
            }
        }


		/// <summary>
		/// Casts one ray against three layers. A click on another player opens that player's info,
		/// and a click on the portal NPC finishes navigation to another map and returns. A hit on
		/// runnable ground hides the navigation marker.
		/// </summary>
		private void moveOnscene(Vector3 screenPos, bool playEffect = false)
		{

			Camera mainCamera = App.game.sceneMgr.sceneCamera.MainCamera;
            Camera uiCamera = App.game.guiMgr.UICamera;

            var uiray = uiCamera.ScreenPointToRay(new Vector3(screenPos.x, screenPos.y, 0));
            var uihit = new RaycastHit();
            int layerNumGUI = 1 << LayerMask.NameToLayer("GUI");
            Physics.Raycast(uiray, out uihit, 5000, layerNumGUI);
            if (!uihit.point.Equals(Vector3.zero)) return;

            int layerNumRunable = 1 << LayerMask.NameToLayer("Runable");
            int layerNumPlayer = 1 << LayerMask.NameToLayer("Player");
            var ray = mainCamera.ScreenPointToRay(new Vector3(screenPos.x, screenPos.y, 0));
            var hit = new RaycastHit();
            Physics.Raycast(ray, out hit, 5000, layerNumRunable);

            var hit2 = new RaycastHit();
            Physics.Raycast(ray, out hit2, 5000, layerNumPlayer);

            if (playEffect)
            {

                if (!hit2.point.Equals(Vector3.zero))
                {

                    // Player-layer hits without a skinned mesh end handling entirely, skipping the
                    // NPC and ground checks.
                    if (hit2.collider.gameObject.GetComponent<SkinnedMeshRenderer>() == null)
                    {
                        return;
                    }
                    //查看其他玩家的状态，主要用于判断其他玩家的职业信息
                    if (hit2.collider.gameObject.GetComponent<AnimationController>() != null)
                    {
                        AnimationController arr = hit2.collider.gameObject.GetComponent<AnimationController>() as AnimationController;
                        // Owner ids may appear negated; both forms of the local id are excluded.
                        if (arr.ownerId != App.game.localUserData.UserID && arr.ownerId != -App.game.localUserData.UserID)
                        {


                            PlayerObject obj = ObjectContainer.GetPlayerObject(arr.ownerId);
							if (obj != null && obj.Display && (!App.game.localUserData.isHidePlayer) && ActorBloodFrame.Instance != null)
							{
								if (arr.ownerId < 0)
								{
									// The negative id is flipped in place on the component, so
									// later clicks see the positive id.
									arr.ownerId = arr.ownerId * -1;
								}
								if (arr.ownerId != ActorBloodFrame.Instance.Information_NetId)
								{
									ActorBloodFrame.Instance.SetInformation(arr.ownerId);
								}

                    			// Clicking the player already shown, while the info panel is idle
                    			// and its check object is visible, sets the information again.
                    			if (!ActorBloodFrame.Instance.Information_Running && arr.ownerId == ActorBloodFrame.Instance.Information_NetId && ActorBloodFrame.Instance.Information_Check.activeSelf == true)
								{
									ActorBloodFrame.Instance.SetInformation(arr.ownerId);
								}
							}

                        }
                    }
                }
            }

            //npc
            int layerNumPlayer2 = 1 << LayerMask.NameToLayer("NPC");
            var hit3 = new RaycastHit();
            Physics.Raycast(ray, out hit3, 5000, layerNumPlayer2);
            // On drags the NPC hit is ignored and the ground check below still runs.
            if (!hit3.point.Equals(Vector3.zero) && playEffect)
            {
                if (hit3.collider.gameObject.GetComponent<AnimationController>() != null)
                {
                    AnimationController arr = hit3.collider.gameObject.GetComponent<AnimationController>() as AnimationController;
                    if (arr.ownerId != App.game.localUserData.UserID)
                    {
                        PlayerObject obj = ObjectContainer.GetPlayerObject(arr.ownerId);
                        int portal = int.Parse(SysDef.GetConfig("maincity_map_portal"));
                        if (portal == obj.actorData.clientId)
                        {
                            TaskMgr.Instance.FinishNavGotoOtherMap(0, string.Empty);
                        }
                    }
                }
                return;
            }

            if (!hit.point.Equals(Vector3.zero))
            {
                if (ActorBloodFrame.Instance != null)
                {
                    ActorBloodFrame.Instance.HideNavigete();
                }
            }
		}



        #region Activity
        /// <summary>
        /// Static; it consumes levelupFlag, so a second call does nothing until the flag is set
        /// again. Every active frame outside the seven listed is closed, and the level-up display
        /// then runs now or after the loading screen.
        /// </summary>
        public static void InitLevelup(bool isdelay)
        {
             isDelay = isdelay;
             
            //玩家等级提升 播放升级动画和界面
            if (App.game.localUserData.levelupFlag)
		    {     
		        App.game.localUserData.levelupFlag = false;

		        PlatformHelper.SendTJPlacement("Level Up");

				if (TaskTapFrame.Instance != null)
				{
					TaskTapFrame.Instance.Release();
				}

		        //升级时关闭所有界面
                List<string> frameL = new List<string>();
                foreach (var pair in App.game.guiMgr.FrameDic)
                {
                    if (pair.Key != "MainCityFunc" && pair.Key != "MainPlayerInfo" && pair.Key != "BattlePlayerInfo" &&
                    pair.Key != "ObtainTips" && pair.Key != "FightTip" && pair.Key != "ActorBlood" && pair.Key != "LevelUpAndEvolve")
                    {
                        GUIFrame frame = App.game.guiMgr.getFrame(pair.Key);
                        if (frame != null && frame.Active == true)
                        {
                            frameL.Add(pair.Key);
                            App.game.guiMgr.CloseFrame(pair.Key);
                        }
                    }
                }
                // Names are gathered during the foreach and unregistered only after it ends, so
                // FrameDic is not altered by unregistering while it is being enumerated.
                for (int i = 0; i < frameL.Count; i++)
                {
                    App.game.guiMgr.UnRegisterFrame(frameL[i]);
                }


				// While a loading screen exists, showLevelUp is handed to it as a callback.
				if (LoadingWithProgressBar.Instance != null) {	
						LoadingWithProgressBar.Instance.showlevelup = showLevelUp;
				} else {
						showLevelUp();
				}
                
            }
        }


        /// <summary>
        /// Plays the level-up animation if its frame is not already open, shows the stats frame on
        /// every tenth level (for example 20 or 30) using isDelay, and attaches a self-destructing
        /// effect to the player model.
        /// </summary>
        public static void showLevelUp(){

            if ( LevelUpAndEvolveFrame.Instance == null)
            {
                LevelUpAndEvolveFrame.Register(true);
                LevelUpAndEvolveFrame.Instance.PlayLevelUp();
            }
            if (App.game.localUserData.Level % 10 == 0)
            {
                LevelUpFrame.Register();
                if (LevelUpFrame.Instance != null)
                {
                    LevelUpFrame.Instance.Stamina = App.game.localUserData.Stamina;
                    LevelUpFrame.Instance.CombatPower = App.game.localUserData.CombatPower;
                    LevelUpFrame.Instance.Show(isDelay);
                }
            }

            
            PlayerObject player = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            if (player != null)
            {
                GameObject tmpEffect = (GameObject)App.game.resMgr.Instantiate("fx_pc_jueseshengji_new");
                
                if (tmpEffect != null)
                {
                    tmpEffect.transform.parent = player.model.baseModel.transform;
                    tmpEffect.transform.localPosition = Vector3.zero;
                    tmpEffect.transform.localScale = Vector3.one;
                    tmpEffect.transform.localEulerAngles = Vector3.zero;
                    EffectSelfDestruct selfDestruct = tmpEffect.AddComponent<EffectSelfDestruct>();
                    // SetInfo(4) configures the effect's removal.
                    selfDestruct.SetInfo(4); 
                }
            }
        }
        #endregion

        /// <summary>
        /// Shows portals whose openLv the current level has reached; it never hides one.
        /// </summary>
        public void ReloadCityProtal()
        {
            for (int i = 0; i < cityInfoL.Count; i++)
            {
                if (App.game.localUserData.Level >= cityInfoL[i].openLv)
                {
                    cityInfoL[i].portalObj.SetActive(true);
                }
            }
        }

    }
}
