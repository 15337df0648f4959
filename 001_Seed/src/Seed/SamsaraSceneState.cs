/*
 * Runs the map scene for the samsara adventure, on the fixed MapName map. Start picks a random
 * background clip from config and plays it through the AudioSource on the object named main, and
 * Update fades that clip in. LoadingFinish registers the battle GUI frames, replaces the map's own
 * camera setup with the shared scene camera, and only then tells the server that loading is done.
 * CreateMonster builds one monster from server data, places it facing the local player, starts its
 * idle action and AI, and gives it full health. The floor and reward fields are public state that
 * this class never changes.
 */
using UnityEngine;
using System;
using System.Globalization;
using System.Collections.Generic;

namespace Seed
{
    /// <summary>輪迴的冒險任務地圖場景狀態</summary>
    class SamsaraSceneState : SceneState
    {
        /// <summary>
        /// The constructor copies this into sceneName, so every instance of this state uses this
        /// one map.
        /// </summary>
        public const string MapName = "obsidian_lunhuita01";

        /// <summary>
        /// Stays null if the chosen sound prefab cannot be instantiated; Update's fade-in is then
        /// skipped.
        /// </summary>
        private AudioSource soundSrc;
        /// <summary>
        /// Seconds since the fade-in began; the fade stops once this reaches changeSoundVolTime.
        /// </summary>
        private float beginSoundVolTime;
        private float changeSoundVolTime = 2f;
        //特效獎勵
        public List<SamsaraReward> samsaraReward = new List<SamsaraReward>();

        /// <summary>
        /// These floor counters and the HP percentage are only stored here for other code to read
        /// and write.
        /// </summary>
        public int floorReward;
        public int floorCurrent;
        public int floorLastHp;              //上一層HP百分比

        public bool floorNew = true;    //是否初始化新的一層 

        public SamsaraSceneState(string name, SceneMgr mgr): base(name, mgr)
        {
            sceneName = MapName;
        }

        public override void Start()
        {
            base.Start();
            // The config holds a comma-separated list of sound resource ids, and one is chosen at
            // random each time the scene starts. The int overload of Random.Range excludes the
            // upper bound, so the index always falls inside ids.
            string[] ids = SysDef.GetConfig("pve_samsara_scene_sound").Split(new char[] {','});
			int randomSoundId = UnityEngine.Random.Range(0, ids.Length);
            GameObject tmpSoundObj = App.game.resMgr.Instantiate(ids[randomSoundId], false) as GameObject;
            if (tmpSoundObj != null)
            {
                // The new object's own AudioSource is disabled so that only its clip is used,
                // played through the main source.
                tmpSoundObj.GetComponent<AudioSource>().enabled = false;
                AudioClip tmpSoundClip = tmpSoundObj.GetComponent<AudioSource>().clip;
                soundSrc = GameObject.Find("main").GetComponent<AudioSource>();
                soundSrc.clip = tmpSoundClip;
                soundSrc.loop = true;
                // Volume starts at 0 and the timer is reset so Update can fade the clip in.
                soundSrc.volume = 0;
                beginSoundVolTime = 0;
                // A source that is already enabled is switched off and on so it restarts with the
                // new clip. A disabled source is left as it is.
                if (soundSrc.enabled)
                {
                    soundSrc.enabled = false;
                    soundSrc.enabled = true;
                }
            }
            BattleSceneID = 4;
        }

        public override void Update()
        {
            base.Update();
            //按时间提升声音音量
            if (soundSrc != null && beginSoundVolTime < changeSoundVolTime)
            {
                beginSoundVolTime += Time.deltaTime;
                if (beginSoundVolTime < changeSoundVolTime)
                {
                    // Volume rises linearly toward one third. With the 2 s length, after 1 s it is
                    // 1/6 ≈ 0.167. Once 2 s is reached, the else branch sets it to 0.3 and later
                    // frames skip the block.
                    soundSrc.volume = beginSoundVolTime / (changeSoundVolTime * 3);
                }
                else
                {
                    soundSrc.volume = 0.3f;
                }
            }
        }
    
        /// <summary>
        /// The server is told the scene is loaded only after the GUI and camera are set up.
        /// </summary>
        public override void LoadingFinish()
        {
            base.LoadingFinish();
            initGUI();
            initCamera();
            //服务器加载场景完成
            MsgScene.SendLoadingSceneSuccess();
        }

        private void initGUI()
        {
            ActorBloodFrame.Register(true);
            App.game.guiMgr.RegisterFrame<BattlePlayerInfoFrame>("BattlePlayerInfo");
            App.game.guiMgr.ShowFrame("BattlePlayerInfo", false);
            App.game.guiMgr.RegisterFrame<TeamMembersFrame>("TeamMembers");
            App.game.guiMgr.ShowFrame("TeamMembers", false);
            ActivityMainUIFrame.Register(true);
            ComboFrame.Register(true);
        }

        /// <summary>
        /// Each named object is destroyed only if it exists, so a map without them is handled. The
        /// shared scene camera then takes its angles and field of view from config.
        /// </summary>
        private void initCamera()
        {
            //移除场景配置里的相机
            GameObject sg = GameObject.Find("Main Camera");
            if (sg != null)
            {
                GameObject.Destroy(sg);
            }

            GameObject yu = GameObject.Find("ch_pc_hou_005");
            if (yu != null)
            {
                GameObject.Destroy(yu);
            }

            GameObject hu = GameObject.Find("ch_pc_hu_005");
            if (hu != null)
            {
                GameObject.Destroy(hu);
            }

            GameObject dixiaoScience = GameObject.Find("ch_pc_niu_001");
            if (dixiaoScience != null)
            {
                GameObject.Destroy(dixiaoScience);
            }

            GameObject dixiaoOccult = GameObject.Find("ch_pc_tu_002");
            if (dixiaoOccult != null)
            {
                GameObject.Destroy(dixiaoOccult);
            }

            //调整摄像机角度
            string[] configs = SysDef.GetConfig("camera_rotation_samsara").Split(new char[] { ',' });
            // camera_rotation_samsara must hold at least three comma-separated numbers, or the
            // index throws. They are parsed with the invariant culture, so '.' is the decimal
            // separator on any system locale.
            Vector3 rotation = new Vector3(float.Parse(configs[0], CultureInfo.InvariantCulture), float.Parse(configs[1], CultureInfo.InvariantCulture), float.Parse(configs[2], CultureInfo.InvariantCulture));
            App.game.sceneMgr.sceneCamera.MainCamera.transform.localEulerAngles = rotation;

            // Parsed the same way as the rotation. float.Parse throws if the config value is not a
            // number.
            string strFov = SysDef.GetConfig("camera_fieldOfView_samsara");
            float fov = float.Parse(strFov, CultureInfo.InvariantCulture);
            App.game.sceneMgr.sceneCamera.MainCamera.GetComponent<Camera>().fieldOfView = fov;
        }

        /// <summary>創建怪物</summary>
        public void CreateMonster(long netId, int npcId, Vector3 NpcPositon, int battlegroup, int hp)
        {
            // 创建对象
            PlayerObject npc = ObjectFact.CreateMonsters(netId, npcId);
            // 初始化对象数据
            npc.InitData(npcId);
            // 设置位置
            npc.Position = NpcPositon;
            // 添加npc的头顶信息
            npc.AddInfomation();
            // 设置NPC出生特效时间
            s_npc_info.s_npc_info_data TableInfo = s_npc_info.GetDataById(npcId);
            // 播放出生光环
            npc.PlayBornEffectDelay(NpcPositon, TableInfo.bornEffectTime / 1000.0f);
            // NPC面向玩家
            PlayerObject playerObj = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            // The monster turns toward the local player only if that player object exists.
            // Otherwise it keeps its rotation from creation.
            if (playerObj != null)
            {
                npc.Rotation = Quaternion.LookRotation(playerObj.Position - npc.Position);
            }
            // 为怪物设置值
            Vector3 position = Vector3.zero;
            // The stop action receives a zero position and the facing computed above, and the
            // breath tag marks it as the idle action.
            Quaternion rotation = npc.Rotation;
            npc.SetNavigation();
            // The server's battle group goes into the actor data before AI is switched on.
            npc.actorData.Group = battlegroup;
            // 输出动作,这里目前设置的都是怪物，怪物默认是播呼吸动作
            GameAction stopGameAction = new GameStopMoveAction(position, rotation, null);
            stopGameAction.tag = "breath";
            npc.SetGameAction(stopGameAction);

            npc.EnableAI(true);

            if(MonsterGuide.Instance != null)
            {
                MonsterGuide.Instance.AddMonsterGuide(npc.model.baseModel.gameObject);
            }
            // Max HP and current HP both come from the server value, so the monster spawns at full
            // health.
            npc.actorData.HPMAX = hp;
            npc.actorData.HP = hp;

            // Grounding runs last, after position, navigation, AI and stats are in place.
            npc.FindGround();
        }

    }
}
