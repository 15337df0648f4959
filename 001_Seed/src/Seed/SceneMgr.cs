/*
 * Coordinates scene switching and the per-frame loop for the active SceneState. enterScene shows
 * the loading bar, clears the old scene's effects, sounds, players, GUI frames and resources
 * through leaveScene, then hands control to the new state, whose own Update carries out the level
 * loads. EndLoading closes the bar and adds chat frames or the joystick depending on the state
 * type. Static helpers manage one loading-bar object that is kept across scene loads.
 */
using System;

using UnityEngine;


namespace Seed {
    class SceneMgr {
        /// <summary>
        /// Holds the single loading-bar instance. While it is non-null, OpenLoading returns early,
        /// and CloseLoadingWithProgressBar uses it to know what to destroy.
        /// </summary>
        static public GameObject LoadingWithProgressBarObject = null;

        public SceneCamera sceneCamera;
        public EffectManager effectManager = new EffectManager();
        public SoundManager soundManager = new SoundManager();
        public GameObject LoadingObject;
        public bool GUILoaing = false;

        private GameObject mainObject;
        private SceneState currentScene;
        public int SceneLastNpcMapId = 1;
		/// <summary>
		/// Seconds of slow motion left. Update counts it down only while it is above zero, so zero
		/// means no slow motion is pending.
		/// </summary>
		private float slowMotionDuration = 0.0f;
		private AudioSource slowMotionSource;

        public SceneMgr() {
            mainObject = GameObject.Find("main").gameObject;
            sceneCamera = new SceneCamera();
            effectManager = new EffectManager();
            soundManager = new SoundManager();
        }

        public SceneState State {
            get {
                return currentScene;
            }
        }

        public bool IsLoading() {
            if (GUILoaing) return true;
            return false;
        }

        public void Start() {
            StateRelation.BuildStateRelation();
            sceneCamera.Start();
            InitLoadingObject();
        }

        /// <summary>
        /// Per-frame order is effects and sounds, then the scene state, then player objects and
        /// MsgPlayer, then the slow-motion timer. PlayerLateUpdate runs last, after everything else
        /// has updated this frame.
        /// </summary>
        public void Update() {
            effectManager.Update();
            soundManager.Update();

            if (currentScene != null) {
                currentScene.Update();
            }

            ObjectContainer.PlayerUpdate();

            MsgPlayer.Update();

            // The countdown subtracts RealTime.deltaTime rather than Time.deltaTime. When it
            // reaches zero, the effect ends only if timeScale is still below 1.
            if (slowMotionDuration > 0)
            {
                slowMotionDuration -= RealTime.deltaTime;
                if (slowMotionDuration <= 0 && Time.timeScale < 1.0f)
                {
                    SlowMotionEnd();
                }
            }

            ObjectContainer.PlayerLateUpdate();
        }

        public void FixedUpdate() {
            ObjectContainer.FixedUpdate();

            if (currentScene != null) {
                currentScene.FixedUpdate();
            }
        }

        public void LateUpdate() {
            sceneCamera.Update();
        }

        public void ShutDown() {
            sceneCamera = null;
        }

        private void InitLoadingObject() {
        }

        /// <summary>
        /// Drops any iTween left on the main object, shows the loading bar, resets the simulation
        /// and guide managers, tears down the old scene, resets the camera and only then enters the
        /// new state. leaveScene must run before currentScene is replaced, or the old state never
        /// gets its leaveScene call.
        /// </summary>
        public void enterScene(SceneState scene) {
            if (mainObject.GetComponent<iTween>()) {
                GameObject.Destroy(mainObject.GetComponent<iTween>());
            }

            OpenLoading();

            //关掉系统强制引导
            App.game.simulationMgr.Reset();
            App.game.guideMgr.SetProcessing(false);

            leaveScene();
            this.sceneCamera.initCamera();
            currentScene = scene;

            currentScene.enterScene();
        }

        /// <summary>
        /// The global cleanup below runs even when there is no current scene. Every switch
        /// therefore starts with no effects, sounds, players, frames or loaded resources, and with
        /// the hurt lists cleared.
        /// </summary>
        public void leaveScene() {
            if (currentScene != null) {
                // Only for these two scene names, PortalMgr doors are cleared and the role shown
                // again before the state's own leaveScene runs.
                if (currentScene.GetSceneName() == "obsidian_xinshoucun" || currentScene.GetSceneName() == "obsidian_tiangong") {
                    PortalMgr.Instance.clearDoors();
                    PortalMgr.Instance.showRole(true, 0);
                }
                currentScene.leaveScene();
                currentScene = null;
            }
            effectManager.DestroyAllEffect();
            soundManager.DestroyAllSound();
            ObjectContainer.DestroyAllPlayers();
            App.game.guiMgr.UnRegisterAllFrame();
            App.game.resMgr.UnloadAllRes();

            MsgPlayer.HurtActorRotationList.Clear();
            MsgPlayer.HurtActorList.Clear();
        }

        /// <summary>
        /// Tips are looked up by ids 1..count. A user level below 1 skips the level filter and uses
        /// count as the upper bound.
        /// </summary>
        public void OpenLoading() {
            if (LoadingWithProgressBarObject != null) {
                return;
            }
            ShowLoadingWithProgressBar();
            SetLoadingWithProgressBarValue(0.99f);
			int count = Seed.s_loading_prompt_info.GetDataCount();

			s_loading_prompt_info.s_loading_prompt_info_data info = null;
			
			int index = 1;
			
			if (App.game.localUserData.Level < 1)
			{
				index = count;
			}
			else
			{
				// Stops at the first tip whose level exceeds the user's, and the decrement turns
				// that into the id just before it. For example, at user level 5 with tip 4 needing
				// level 6, the loop breaks at 4 and index becomes 3. If no tip exceeds the level,
				// the loop ends at count+1 and index becomes count.
				for (; index <= count; index++)
				{
					info = Seed.s_loading_prompt_info.GetDataById(index);
					if (info.level > App.game.localUserData.Level)
					{
						break;
					}
				}
				
				index--;
			}
			
			// Random.Range with int arguments excludes the upper bound, so an index of 3 yields 1
			// or 2, and an index of 1 returns 1.
			int random_id = UnityEngine.Random.Range(1, index);
			info = Seed.s_loading_prompt_info.GetDataById(random_id);
			SetLoadingWithProgessBarTitle(App.game.multiLangMgr.GetText(info.txt));
            Debuger.Log("-----> Open Loading <-----");
        }

        public void EndLoading() {
            CloseLoadingWithProgressBar();
            ConnectingFrame.EndConnect();
            Debuger.Log("-----> End Loading <-----");
            checkSceneState();
        }

        /// <summary>
        /// Adds UI by state type after loading. Boss, samsara, PVE and pass states get fight chat,
        /// non-single PVE gets emotion chat, and NPC scenes get the joystick. A frame is registered
        /// only when its Instance is null.
        /// </summary>
        private void checkSceneState() {
            if (App.game.sceneMgr.State is BossSceneState || App.game.sceneMgr.State is SamsaraSceneState || App.game.sceneMgr.State is PveSceneState || App.game.sceneMgr.State is PassSceneState)
            {
                // This return leaves the whole method, so the tutorial scene also skips the
                // emotion-chat and joystick checks below.
                if (State.GetSceneName() == "obsidian_xinshouyindao") return;

                if (FightChatFrame.Instance == null) 
                {
                    FightChatFrame.Register();
					App.game.guiMgr.ShowFrame("FightChat");
                }
            }

            if (App.game.sceneMgr.State is PveSceneState && (!((PveSceneState)App.game.sceneMgr.State).isSingle) && (EmotionChatFrame.Instance == null)) 
            {
                EmotionChatFrame.Register(true);
            }

            if (App.game.sceneMgr.State is NpcSceneState) {
                if (MainCityFunc.Instance != null) {
                    MainCityFunc.Instance.joystick.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Builds the bar from the Resources prefab only when no instance exists. It is marked
        /// DontDestroyOnLoad so later scene loads keep it, and its camera size is matched to the
        /// GUI camera.
        /// </summary>
        public static void ShowLoadingWithProgressBar() {
            if (LoadingWithProgressBar.Instance == null) {
                GameObject obj = Resources.Load("Prefab/LoadingWithProgressBar") as GameObject;
                LoadingWithProgressBarObject = GameObject.Instantiate(obj) as GameObject;
                GameObject.DontDestroyOnLoad(LoadingWithProgressBarObject);
                LoadingWithProgressBar.Instance.camera.orthographicSize = App.game.guiMgr.CameraSize;

                LoadingWithProgressBarObject.transform.position = Vector3.zero;
            }
        }

        public static void CloseLoadingWithProgressBar()
        {
            if (null != LoadingWithProgressBarObject)
            {
                GameObject.DestroyImmediate(LoadingWithProgressBarObject.gameObject);
				LoadingWithProgressBarObject=null;
            }
                
        }

        public static float GetLoadingWithProgressBarValue() {
            if (LoadingWithProgressBar.Instance != null) {
                return LoadingWithProgressBar.Instance.Progress;
            }
            return 0f;
        }

        public static void SetLoadingWithProgressBarValue(float progress) {
            if (LoadingWithProgressBar.Instance != null) {
                LoadingWithProgressBar.Instance.Progress = progress;
            }
        }

        public static void SetLoadingWithProgessBarTitle(String title) {
            if (LoadingWithProgressBar.Instance != null) {
                LoadingWithProgressBar.Instance.Title = title;
            }
        }

        public static void SetLoadingWithProgessBarLeftHint(String leftHint) {
            if (LoadingWithProgressBar.Instance != null) {
                LoadingWithProgressBar.Instance.LeftHint = leftHint;
            }
        }

		/// <summary>
		/// Scales global time by speed for duration seconds and pitches the given audio source by
		/// the same factor. A later call resets speed and duration, and passing a null source keeps
		/// the previously stored one.
		/// </summary>
		public void SetSlowMotion(float speed, float duration, AudioSource source = null)
		{
			Time.timeScale = speed;
			slowMotionDuration = duration;
			if (source != null)
			{
				slowMotionSource = source;
				slowMotionSource.pitch = speed;
			}
		}
		
		private void SlowMotionEnd()
		{
			Time.timeScale = 1.0f;
			
			if (slowMotionSource != null)
			{
				slowMotionSource.pitch = 1.0f;
				slowMotionSource = null;
			}
		}

        /// <summary>
        /// Adds fixed UI and effect names to resMgr.dontDestroyResName, then instantiates every
        /// name in that collection with the "preload" tag. It logs the elapsed milliseconds once
        /// the pending count drops back to zero.
        /// </summary>
        public static void PreloadSceneResources() {
            string tag = "preload";
            int resNum = 0;
            long preTime = DateTime.Now.Ticks;
            InstantiateCallBack instantiateCB = (resName, obj, _tag) => {
                resNum--;
                if (resNum <= 0) {
                    Debuger.Log("==============Preload Scene Resources Ended:" + (DateTime.Now.Ticks - preTime)/10000 + "==============");
                }
            };

            App.game.resMgr.dontDestroyResName.Add("ObtainTips");
            App.game.resMgr.dontDestroyResName.Add("ActorDamage");
            App.game.resMgr.dontDestroyResName.Add("fx_shubiao_new");
            App.game.resMgr.dontDestroyResName.Add("joystick");
            App.game.resMgr.dontDestroyResName.Add("MonsterGuide");
            App.game.resMgr.dontDestroyResName.Add("fx_zudang");
            App.game.resMgr.dontDestroyResName.Add("monster_xuetiao");
            App.game.resMgr.dontDestroyResName.Add("monsterblood.png");
            App.game.resMgr.dontDestroyResName.Add("monsterbloodbg.png");
            App.game.resMgr.dontDestroyResName.Add("fx_zudang_xiaoshi");
            App.game.resMgr.dontDestroyResName.Add("fx_mubiaoquan");
            App.game.resMgr.dontDestroyResName.Add("jingying_xuetiao");
            App.game.resMgr.dontDestroyResName.Add("jingying_blood_bar.png");
            App.game.resMgr.dontDestroyResName.Add("jingying_bg.png");
            App.game.resMgr.dontDestroyResName.Add("boss_xuetiao");
            App.game.resMgr.dontDestroyResName.Add("boss_blood_bar.png");
            App.game.resMgr.dontDestroyResName.Add("boss_bg.png");
            App.game.resMgr.dontDestroyResName.Add("tangseng_xuetiao");
            App.game.resMgr.dontDestroyResName.Add("tangseng_blood.png");
            App.game.resMgr.dontDestroyResName.Add("tangseng_blood_bg.png");
            App.game.resMgr.dontDestroyResName.Add("fx_chuansongmen");
            App.game.resMgr.dontDestroyResName.Add("BattleAccounts");
            App.game.resMgr.dontDestroyResName.Add("pve_diyu_bg.png");
            App.game.resMgr.dontDestroyResName.Add("ui_jiesuan_01");
            App.game.resMgr.dontDestroyResName.Add("ui_jiesuan_02");
            App.game.resMgr.dontDestroyResName.Add("battle_shengli");
            App.game.resMgr.dontDestroyResName.Add("Lottery");

            foreach (var res in App.game.resMgr.dontDestroyResName) {
                App.game.resMgr.Instantiate(res, instantiateCB, tag);
                resNum++;
            }
        }

    }
}
