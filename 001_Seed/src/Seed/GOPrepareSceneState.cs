/*
 * Runs the preparation scene before a guild battle, reusing the main-city HUD with its task list
 * and top-right panel hidden. The constructor wires captureInputAction into an input listener;
 * RegisterRes hooks that listener and GUIEvent into the input and GUI managers, and UnRegisterRes
 * removes both, so the two must stay paired. Pointer input becomes raycasts: a tap on another
 * player opens its info panel and a tap on the portal NPC finishes map navigation. A release over
 * other NPCs goes to TaskMgr.ClickNpc, and a tap or drag on walkable ground moves the local
 * player.
 */
using System;
using System.Globalization;
using UnityEngine;
using DG.Tweening;

namespace Seed
{
    internal class GOPrepareSceneState : SceneState
    {
        /// <summary>
        /// An instance field, set from the name passed to the constructor.
        /// </summary>
        public string SceneName = string.Empty;
        public InputActionListener inputActionListener;
        /// <summary>
        /// When false, captureInputAction drops every input action, so no tap, drag or release has
        /// any effect.
        /// </summary>
        public bool EnableInput = true;

        private AudioSource soundSrc = null;

        public GOPrepareSceneState(string name, SceneMgr mgr) : base(name, mgr)
        {
            inputActionListener = new InputActionListener();
            inputActionListener.active = true;
            // captureInputAction receives input only while the listener is registered by
            // RegisterRes.
            inputActionListener.callBack = captureInputAction;
            SceneName = name;
        }

        public override void RegisterRes()
        {
            base.RegisterRes();
            App.game.guiMgr.RegisterReceiver(GUIEvent);
            App.game.inputMgr.actionMgr.RegisterListener(inputActionListener);
            // The clip setup runs only if the resource manager returns a GameObject; otherwise
            // soundSrc stays null and Update does nothing.
            GameObject bgSoundEffect = (App.game.resMgr.Instantiate(string.Empty)) as GameObject;
            if (bgSoundEffect != null)
            {
                bgSoundEffect.GetComponent<AudioSource>().enabled = false;
                AudioClip bgClip = bgSoundEffect.GetComponent<AudioSource>().clip;
                soundSrc = (GameObject.Find("main")).GetComponent<AudioSource>();
                soundSrc.loop = true;
                soundSrc.clip = bgClip;
                soundSrc.volume = 0;
                beginSoundVolTime = 0f;
                if (soundSrc.enabled)
                {
                    soundSrc.enabled = false;
                    soundSrc.enabled = true;
                }
            }
            // Four character base models are instantiated up front; the returned objects are not
            // kept here.
            App.game.resMgr.Instantiate("ch_pc_hou_base");
            App.game.resMgr.Instantiate("ch_pc_hu_base");
            App.game.resMgr.Instantiate("ch_pc_niu_base");
            App.game.resMgr.Instantiate("ch_pc_tu_base");
        }

        public override void UnRegisterRes()
        {
            base.UnRegisterRes();
            App.game.guiMgr.UnRegisterReceiver(GUIEvent);
            // Mirrors RegisterRes, so GUIEvent and the input listener stop firing after the scene
            // ends.
            App.game.inputMgr.actionMgr.UnRegisterListener(inputActionListener);
        }

        private float changeSoundVolTime = 0.32f;
        private float beginSoundVolTime = 0f;
        private float npcAniIdolInterTime = 4f;
        private float curNpcAniIdolTime = 0f;

        public override void Start()
        {
            base.Start();
            initCamera();
            initGUI();
            JoyStickFrame.isAutoAttack = false;
            // Resource pooling is switched off for this scene.
            App.game.resMgr.resPoolMgr.Enable = false;
            ActorData.ClearDamageData();
            // Sent only after the camera and GUI have been set up.
            MsgGuildBattle.SendBattlePrepareSummary();
        }

        public override void LoadingFinish()
        {
            base.LoadingFinish();
            MsgScene.SendLoadingSceneSuccess();
        }

        public override void ShutDown()
        {
            base.ShutDown();
        }

        void initGUI()
        {
            App.game.guiMgr.RegisterFrame<ActorBloodFrame>("ActorBlood");
            App.game.guiMgr.ShowFrame("ActorBlood", false);
            App.game.guiMgr.RegisterFrame<MainCityFuncFrame>("MainCityFunc");
            App.game.guiMgr.ShowFrame("MainCityFunc", false);
            // Hides the task list's parent and the TopRight panel; FindChild yields null if that
            // path is missing, and SetActive would then throw.
            MainCityFunc.Instance.mainTasksControl.transform.parent.gameObject.SetActive(false);
            MainCityFunc.Instance.transform.FindChild("Camera/Panel/TopRight").gameObject.SetActive(false);
        }

        /// <summary>
        /// Every GUI event other than the three task-related ones halts the local player. Its
        /// action is replaced with a "breath" stop at its current position and the navigation
        /// marker is hidden, so using the UI interrupts click-to-move. The three task events leave
        /// movement untouched.
        /// </summary>
        private void GUIEvent(string eventName, string message)
        {
            if (eventName != "MainCityFunc_ClickTaskItem" && eventName != "DailyTask_Go" && eventName != "Task_Ok")
            {
                PlayerObject player = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
                if (player != null)
                {
                    GameAction natureAction2 = new GameStopMoveAction(player.Position, player.Rotation, null);
                    natureAction2.tag = "breath";
                    player.SetGameAction(natureAction2);
                    if (ActorBloodFrame.Instance != null)
                        ActorBloodFrame.Instance.HideNavigete();
                }
            }
        }

        void initCamera()
        {
            string cameraStr = SysDef.GetConfig("camera_rotation_city");
            string[] cameraArray = cameraStr.Split(',');
            Vector3 theCameraPitch = new Vector3(float.Parse(cameraArray[0], CultureInfo.InvariantCulture), float.Parse(cameraArray[1], CultureInfo.InvariantCulture), float.Parse(cameraArray[2], CultureInfo.InvariantCulture));
            App.game.sceneMgr.sceneCamera.MainCamera.transform.localEulerAngles = theCameraPitch;
            // init camera view
            string fieldView = SysDef.GetConfig("camera_fieldOfView_city");
            float fieldViewConfig = float.Parse(fieldView, CultureInfo.InvariantCulture);
            App.game.sceneMgr.sceneCamera.MainCamera.GetComponent<Camera>().fieldOfView = fieldViewConfig;
        }

        public override void Update()
        {
            base.Update();
            if (null != soundSrc && beginSoundVolTime < changeSoundVolTime)
            {
                beginSoundVolTime += Time.deltaTime;
                // Volume rises as elapsed / 2.56, for example 0.0625 at 0.16 s, and is set to 0.32
                // once elapsed reaches 0.32 s. The source is not toggled off and on while fading.
                if (beginSoundVolTime < changeSoundVolTime)
                    soundSrc.volume = beginSoundVolTime / (changeSoundVolTime * 8);
                else
                    soundSrc.volume = 0.32f;
            }
        }

        public void PlayerMoveTo(Vector3 pos)
        {
            // Delegates to ActorAction.Move for the local user's id.
            ActorAction.Move(App.game.localUserData.UserID, pos, false, true);
        }

        private void captureInputAction(InputAction inputAction)
        {
            if (!EnableInput)
                return;

            // A click moves the player, plays a ground effect and allows player or NPC picking; a
            // drag only moves; a release goes to KeyUp for NPC interaction. The "as" casts yield
            // null if an action's id and class disagree.
            switch (inputAction.id)
            {
                case INPUT_ACTION_ID.IA_ONEPOINT_CLICK:
                    {
                        InputOnePointClickAction pointClickAction = inputAction as InputOnePointClickAction;
                        moveOnscene(pointClickAction.screenPos, true);
                        break;
                    }
                case INPUT_ACTION_ID.IA_ONEPOINT_DAGGLE:
                    {
                        InputOnePointDaggleAction pointDaggleAction = inputAction as InputOnePointDaggleAction;
                        moveOnscene(pointDaggleAction.screenPos, false);
                        break;
                    }
                case INPUT_ACTION_ID.IA_ONEPOINT_CANCELED:
                    {
                        InputOnePointCanceledAction pointCanceledAction = inputAction as InputOnePointCanceledAction;
                        KeyUp(pointCanceledAction.screenPos);
                        break;
                    }
                default:
                    break;

            }
        }

        void KeyUp(Vector3 screenPos)
        {
            Camera mainCamera = App.game.sceneMgr.sceneCamera.MainCamera;
            Camera uiCamera = App.game.guiMgr.UICamera;

            // A RaycastHit left at its default has point Vector3.zero, so a non-zero point means
            // the touch landed on a GUI collider and the scene ignores it.
            Ray uiRay = uiCamera.ScreenPointToRay(new Vector3(screenPos.x, screenPos.y, 0f));
            RaycastHit UIhit = new RaycastHit();
            int UIMask = 1 << LayerMask.NameToLayer("GUI");
            Physics.Raycast(uiRay, out UIhit, 5000, UIMask);
            if (!UIhit.point.Equals(Vector3.zero))
                return;

            Ray npcRay = mainCamera.ScreenPointToRay(new Vector3(screenPos.x, screenPos.y, 0f));
            int npcMask = 1 << LayerMask.NameToLayer("NPC");
            RaycastHit npcHit = new RaycastHit();
            // Only objects with an AnimationController not owned by the local user count as NPCs
            // here.
            Physics.Raycast(npcRay, out npcHit, 5000, npcMask);
            if (!npcHit.point.Equals(Vector3.zero))
            {
                if (npcHit.collider.gameObject.GetComponent<AnimationController>() != null)
                {
                    AnimationController ac = npcHit.collider.gameObject.GetComponent<AnimationController>();
                    if (ac.ownerId != App.game.localUserData.UserID)
                    {
                        PlayerObject npc = ObjectContainer.GetPlayerObject(ac.ownerId);
                        // The portal NPC, whose clientId equals the maincity_map_portal config, is
                        // skipped here because moveOnscene handles it on tap; every other NPC goes
                        // to TaskMgr.ClickNpc. int.Parse throws if the config is not an integer.
                        int chouhouPortal = int.Parse(SysDef.GetConfig("maincity_map_portal"));
                        if (chouhouPortal != npc.actorData.clientId)
                            TaskMgr.Instance.ClickNpc(npc.actorData.clientId);
                    }
                }
            }
        }

        void moveOnscene(Vector3 screenPos, bool playEffect = false)
        {
            Camera mainCamera = App.game.sceneMgr.sceneCamera.MainCamera;
            Camera uiCamera = App.game.guiMgr.UICamera;

            Ray uiRay = uiCamera.ScreenPointToRay(new Vector3(screenPos.x, screenPos.y, 0f));
            RaycastHit UIhit = new RaycastHit();
            int UIMask = 1 << LayerMask.NameToLayer("GUI");
            Physics.Raycast(uiRay, out UIhit, 5000, UIMask);
            if (!UIhit.point.Equals(Vector3.zero))
                return;

            // Both layers are cast along the same ray: the Runable hit is the move target, and
            // playerHit picks another player.
            int runableMask = 1 << LayerMask.NameToLayer("Runable");
            int playerMask = 1 << LayerMask.NameToLayer("Player");

            Ray ray = mainCamera.ScreenPointToRay(new Vector3(screenPos.x, screenPos.y, 0f));
            RaycastHit hit = new RaycastHit();
            RaycastHit playerHit = new RaycastHit();

            Physics.Raycast(ray, out hit, 5000, runableMask);
            Physics.Raycast(ray, out playerHit, 5000, playerMask);

            if (playEffect)
            {
                if (!playerHit.point.Equals(Vector3.zero) && playerHit.collider.gameObject.GetComponent<AnimationController>() != null)
                {
                    AnimationController ac = playerHit.collider.gameObject.GetComponent<AnimationController>();
                    // Both the local user's id and its negation are excluded, so neither opens the
                    // info panel.
                    if (ac.ownerId != App.game.localUserData.UserID && ac.ownerId != -App.game.localUserData.UserID)
                    {
                        PlayerObject player = ObjectContainer.GetPlayerObject(ac.ownerId);
                        if (player != null && player.Display && !App.game.localUserData.isHidePlayer && ActorBloodFrame.Instance != null)
                        {
                            // A negative owner id is flipped to positive and written back into the
                            // component, so later taps see the positive id.
                            if (ac.ownerId < 0)
                                ac.ownerId = ac.ownerId * -1;

                            // For example, with the panel showing id 5, tapping player 7 calls
                            // SetInformation(7). Tapping 5 again calls it only if the panel is not
                            // running and its check object is active.
                            if (ac.ownerId != ActorBloodFrame.Instance.Information_NetId)
                                ActorBloodFrame.Instance.SetInformation(ac.ownerId);

                            if (ActorBloodFrame.Instance.Information_Running == false
                                && ac.ownerId == ActorBloodFrame.Instance.Information_NetId
                                && ActorBloodFrame.Instance.Information_Check.activeSelf == true)
                                ActorBloodFrame.Instance.SetInformation(ac.ownerId);
                        }
                    }
                }
            }

            int npcMask = 1 << LayerMask.NameToLayer("NPC");
            RaycastHit npcHit = new RaycastHit();
            Physics.Raycast(ray, out npcHit, 5000, npcMask);
            // Any NPC hit on a tap ends the method here, so tapping an NPC never walks the player.
            // Drags ignore NPCs and fall through to ground movement.
            if (!npcHit.point.Equals(Vector3.zero) && playEffect == true)
            {
                if (npcHit.collider.gameObject.GetComponent<AnimationController>() != null)
                {
                    AnimationController ac = npcHit.collider.gameObject.GetComponent<AnimationController>();
                    if (ac.ownerId != App.game.localUserData.UserID)
                    {
                        PlayerObject npc = ObjectContainer.GetPlayerObject(ac.ownerId);
                        int chouhouPortal = int.Parse(SysDef.GetConfig("maincity_map_portal"));
                        if (chouhouPortal == npc.actorData.clientId)
                        {
                            // Only the portal NPC triggers navigation on tap; other NPCs are
                            // handled on release in KeyUp.
                            TaskMgr.Instance.FinishNavGotoOtherMap(0, string.Empty);
                        }
                    }
                }
                return;
            }
            // With no walkable ground under the pointer, the player does not move.
            if (!hit.point.Equals(Vector3.zero))
            {
                PlayerMoveTo(hit.point);

                if (playEffect)
                {
                    // The effect is placed 0.5 units above the ground hit point, and only on taps.
                    Vector3 effectPos = new Vector3(hit.point.x, hit.point.y + 0.5f, hit.point.z);
                    App.game.sceneMgr.effectManager.CreateEffect(10000, effectPos, null, true);
                }

                if (ActorBloodFrame.Instance != null)
                    ActorBloodFrame.Instance.HideNavigete();
            }
        }
    }
}
