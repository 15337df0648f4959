/*
 * Drives a boss challenge scene. Start tags the battle with its scene id. LoadingFinish reports
 * success and then sets up the battle HUD and the camera from the boss config keys. CreateMonster
 * spawns each server-sent monster: the one whose net id equals bossId gets an info display and
 * keeps its collider and NavMeshAgent, while every other monster has both disabled after setup.
 * PlayBgSound, StopBgSound and Update share soundSrc and the fade timers to play a clip on the
 * "main" AudioSource and fade it in.
 */
using System;
using System.Globalization;
using UnityEngine;
using DG.Tweening;

namespace Seed
{
    internal class ExceedLimitSceneState : SceneState
    {
        /// <summary>
        /// Must be set before CreateMonster runs for the boss, because CreateMonster compares each
        /// netId against it to choose the boss.
        /// </summary>
        public long bossId = 0L;

        private AudioSource soundSrc = null;

        public ExceedLimitSceneState(string name, SceneMgr mgr) : base(name, mgr)
        {
        }

        /// <summary>
        /// Returns the boss's maximum HP, or 0 if no object with bossId exists.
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
            // The prefab only carries its clip: its AudioSource is disabled and the clip is moved
            // to "main" at volume 0, with the fade timer reset.
            GameObject bgSoundEffect = (App.game.resMgr.Instantiate(bgSound)) as GameObject;
            if (bgSoundEffect != null)
            {
                bgSoundEffect.GetComponent<AudioSource>().enabled = false;
                AudioClip bgClip = bgSoundEffect.GetComponent<AudioSource>().clip;
                soundSrc = (GameObject.Find("main")).GetComponent<AudioSource>();
                soundSrc.clip = bgClip;
                soundSrc.volume = 0;
                beginSoundVolTime = 0f;
                soundSrc.loop = true;
                if (soundSrc.enabled)
                {
                    soundSrc.enabled = false;
                    soundSrc.enabled = true;
                }
            }
        }

        public void StopBgSound()
        {
            // Does nothing when no source has been assigned yet.
            if ( null != soundSrc)
            {
                    soundSrc.Stop();
            }
        }

        public override void Start()
        {
            base.Start();
            BattleSceneID = 12;
        }

        public static string SceneName = "obsidian_pvp02";
        private float changeSoundVolTime = 0.32f;
        private float beginSoundVolTime = 0f;

        public override void Update()
        {
            base.Update();
            // For example, after 0.16 s the volume is 0.16 / 2.56 = 0.0625. Once elapsed reaches
            // 0.32 s the volume becomes 0.32 and the fade ends.
            if (null != soundSrc && beginSoundVolTime < changeSoundVolTime)
            {
                beginSoundVolTime += Time.deltaTime;
                if (beginSoundVolTime < changeSoundVolTime)
                    soundSrc.volume = beginSoundVolTime / (changeSoundVolTime * 8);
                else
                    soundSrc.volume = 0.32f;
                // While the fade runs, an enabled source is switched off and on every frame.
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
            // Expects "x,y,z" parsed with invariant culture, so '.' is the decimal separator
            // regardless of device locale; fewer than three parts throw.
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
            App.game.sceneMgr.sceneCamera.boss_position = theCameraPosition;
        }

        /// <summary>
        /// The rotation arrives as a Quaternion and is assigned directly.
        /// </summary>
        public void CreateMonster(long netId, int npcId, Vector3 NpcPositon, Quaternion NpcRotation, int battlegroup, int hp, int hpmax)
        {
            PlayerObject player = ObjectFact.CreateMonsters(netId, npcId);
            player.InitData(npcId);
            player.Position = NpcPositon;
            player.Rotation = NpcRotation;
            player.actorData.HP = hp;
            player.actorData.HPMAX = hpmax;
            // Only the boss gets the info display.
            if( bossId == netId )
            {
                player.AddInfomation();
            }
            player.FindGround();
            s_npc_info.s_npc_info_data info = s_npc_info.GetDataById(npcId);
            // bornEffectTime is in milliseconds; for example, 2000 gives a 2 s delay.
            player.PlayBornEffectDelay(NpcPositon, info.bornEffectTime / 1000f);
            PlayerObject localPlayer = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            player.EnableAI(true);
            Vector3 position = Vector3.zero;
            Quaternion rotation = player.Rotation;
            player.SetNavigation();
            player.actorData.Group = battlegroup;
            // The monster starts in a "breath"-tagged stop action built from Vector3.zero and its
            // current rotation.
            GameAction natureAction = new GameStopMoveAction(position, rotation, null);
            natureAction.tag = "breath";
            player.SetGameAction(natureAction);
            if (MonsterGuide.Instance != null)
            {
                MonsterGuide.Instance.AddMonsterGuide(player.model.baseModel.gameObject);
            }
            // For every monster other than the boss, the CharacterController and NavMeshAgent are
            // disabled after setup, so the monster neither collides through the controller nor
            // paths through the agent. Each component is skipped if absent.
            if( bossId != netId )
            {
                CharacterController _collider = player.model.baseModel.GetComponent<CharacterController>();
                if (null != _collider)
                {
                    _collider.enabled = false;
                }
                UnityEngine.NavMeshAgent _nm = player.model.baseModel.GetComponent<UnityEngine.NavMeshAgent>();
                if (null != _nm)
                {
                    _nm.enabled = false;
                }
            }
        }
    }
}
