/*
 * Runs a boss battle scene on top of the SceneState lifecycle. Start tags the battle with its
 * scene id. LoadingFinish reports loading success and then builds the battle HUD and the boss
 * camera. CreateMonster spawns server-described monsters with AI, navigation and an idle action.
 * PlayBgSound moves a prefab's clip onto the shared "main" AudioSource and resets a timer that
 * Update uses to fade the volume in, and StopBgSound stops that same source; soundSrc and the two
 * fade timers are the state these methods share.
 */
using System;
using System.Globalization;
using UnityEngine;
using DG.Tweening;

namespace Seed
{
    internal class BossSceneState : SceneState
    {
        /// <summary>
        /// Network id of the boss; GetBossDamage looks the boss up by this id.
        /// </summary>
        public long bossId = 0L;
        public bool autoRevive = false;
        public bool hasOpenedReviveFrame = false;

        private AudioSource soundSrc = null;

        public BossSceneState(string name, SceneMgr mgr) : base(name, mgr)
        {
        }

        public static string SceneName = "obsidian_bosszhan";

        /// <summary>
        /// Returns the boss's maximum HP, not damage dealt, or 0 when no object with bossId is in
        /// the container.
        /// </summary>
        public int GetBossDamage()
        {
            PlayerObject player = ObjectContainer.GetPlayerObject(bossId);
            if (player != null)
                return player.actorData.HPMAX;
            return 0;
        }

        public void PlayBgSound(string bgSound)
        {
            if (string.IsNullOrEmpty(bgSound))
                return;
            // The instantiated prefab only supplies its clip: its own AudioSource is disabled, so
            // the music plays only through the "main" object.
            GameObject bgSoundEffect = (App.game.resMgr.Instantiate(bgSound)) as GameObject;
            if (bgSoundEffect != null)
            {
                bgSoundEffect.GetComponent<AudioSource>().enabled = false;
                AudioClip bgClip = bgSoundEffect.GetComponent<AudioSource>().clip;
                soundSrc = (GameObject.Find("main")).GetComponent<AudioSource>();
                soundSrc.clip = bgClip;
                // Volume starts at zero and the timer is reset, so Update fades the new clip in
                // from silence.
                soundSrc.volume = 0;
                beginSoundVolTime = 0f;
                soundSrc.loop = true;
                // The off/on toggle runs only when the source is already enabled; a disabled
                // source stays disabled.
                if (soundSrc.enabled)
                {
                    soundSrc.enabled = false;
                    soundSrc.enabled = true;
                }
            }
        }

        public void StopBgSound()
        {
            // Does nothing if PlayBgSound never assigned a source.
            if ( null != soundSrc)
            {
                    soundSrc.Stop();
            }
        }

        public override void Start()
        {
            base.Start();
            BattleSceneID = 8;
        }

        private float changeSoundVolTime = 0.32f;
        private float beginSoundVolTime = 0f;

        public override void Update()
        {
            base.Update();
            // The fade runs only until the timer reaches changeSoundVolTime. For example, at 0.16
            // s the volume is 0.16 / 2.56 = 0.0625 and it nears 0.125 just below 0.32 s. The first
            // frame at or past 0.32 s sets it to 0.32, and the block stops running.
            if (null != soundSrc && beginSoundVolTime < changeSoundVolTime)
            {
                beginSoundVolTime += Time.deltaTime;
                if (beginSoundVolTime < changeSoundVolTime)
                    soundSrc.volume = beginSoundVolTime / (changeSoundVolTime * 8);
                else
                    soundSrc.volume = 0.32f;
                if (soundSrc.enabled)
                {
                    soundSrc.enabled = false;
                    soundSrc.enabled = true;
                }
            }
        }

        public override void LoadingFinish()
        {
            base.LoadingFinish();
            // Loading success is sent before the HUD and camera are built.
            MsgScene.SendLoadingSceneSuccess();
            initGUI();
            initCamera();
        }

        void initGUI()
        {
            ActorBloodFrame.Register(true);
            App.game.guiMgr.RegisterFrame<BattlePlayerInfoFrame>("BattlePlayerInfo");
            App.game.guiMgr.ShowFrame("BattlePlayerInfo", false);
            ActivityMainUIFrame.Register(true);
            ComboFrame.Register(true);
        }

        void initCamera()
        {
            string cameraStr = SysDef.GetConfig("camera_rotation_boss");
            // The config value must be three comma-separated numbers: fewer parts throw
            // IndexOutOfRangeException and bad numbers throw FormatException. Invariant culture
            // keeps '.' as the decimal separator on any device locale.
            string[] cameraArray = cameraStr.Split(',');
            Vector3 theCameraPitch = new Vector3(float.Parse(cameraArray[0], CultureInfo.InvariantCulture), float.Parse(cameraArray[1], CultureInfo.InvariantCulture), float.Parse(cameraArray[2], CultureInfo.InvariantCulture));
            App.game.sceneMgr.sceneCamera.MainCamera.transform.localEulerAngles = theCameraPitch;
            // init camera view
            string fieldView = SysDef.GetConfig("camera_fieldOfView_boss");
            float fieldViewConfig = float.Parse(fieldView, CultureInfo.InvariantCulture);
            App.game.sceneMgr.sceneCamera.MainCamera.GetComponent<Camera>().fieldOfView = fieldViewConfig;
            string position = SysDef.GetConfig("camera_position_boss");
            string[] positionGroup = position.Split(',');
            Vector3 theCameraPosition = new Vector3(float.Parse(positionGroup[0], CultureInfo.InvariantCulture), float.Parse(positionGroup[1], CultureInfo.InvariantCulture), float.Parse(positionGroup[2], CultureInfo.InvariantCulture));
            // The position is stored on the scene camera object rather than applied to the camera
            // transform here.
            App.game.sceneMgr.sceneCamera.boss_position = theCameraPosition;
        }

        public void CreateMonster(long netId, int npcId, Vector3 NpcPositon, Vector3 NpcRotation, int battlegroup, int hp, int hpmax)
        {
            PlayerObject player = ObjectFact.CreateMonsters(netId, npcId);
            player.InitData(npcId);
            player.Position = NpcPositon;
            player.EulerAngles = NpcRotation;
            player.actorData.HP = hp;
            player.actorData.HPMAX = hpmax;
            player.AddInfomation();
            player.FindGround();
            s_npc_info.s_npc_info_data info = s_npc_info.GetDataById(npcId);
            // bornEffectTime is in milliseconds; for example, 1500 becomes a 1.5 s delay.
            player.PlayBornEffectDelay(NpcPositon, info.bornEffectTime / 1000f);
            PlayerObject localPlayer = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            player.EnableAI(true);
            Vector3 position = Vector3.zero;
            Quaternion rotation = player.Rotation;
            player.SetNavigation();
            player.actorData.Group = battlegroup;
            // The first action is tagged "breath" and built from Vector3.zero and the monster's
            // current rotation.
            GameAction natureAction = new GameStopMoveAction(position, rotation, null);
            natureAction.tag = "breath";
            player.SetGameAction(natureAction);
            // Guide registration is skipped when no MonsterGuide instance exists.
            if (MonsterGuide.Instance != null)
            {
                MonsterGuide.Instance.AddMonsterGuide(player.model.baseModel.gameObject);
            }
        }
    }
}
