/*
 * Sets up the desert PvE map once it loads. Start reports the successful load, swaps the
 * background audio clip on the "main" object at a fixed volume, then configures the camera and the
 * battle frames. CreateMonster is called per monster and turns a network id and NPC table id into
 * a placed, grounded, AI-driven actor that faces the local player and starts in an idle "breath"
 * action.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace Seed
{
    class CrysisSceneState : SceneState
    {
        public const string MapName = "obsidian_shamo01";

        public CrysisSceneState(string name, SceneMgr mgr) : base(name, mgr)
        {
        }

        public override void Start()
        {
            base.Start();
            MsgScene.SendLoadingSceneSuccess();
            // The clip comes from Resources by name; it replaces whatever the "main" object's
            // source was playing.
            AudioClip newClip = Resources.Load("environment_pve_shamo_1") as AudioClip;
            AudioSource source = GameObject.Find("main").GetComponent<AudioSource>();
            source.clip = newClip;
            // Toggling enabled off and on makes Unity run the source's disable and enable handling
            // again, so a source that was already running is restarted with the new clip; a
            // disabled source stays disabled.
            if (source.enabled)
            {
                source.enabled = false;
                source.enabled = true;
            }
            source.volume = 0.3f;
            initCamera();
            initGUI();
        }

        public override void Update()
        {
            base.Update();
        }

        public override void LoadingFinish()
        {
            base.LoadingFinish();
        }

        private void initGUI()
        {
            App.game.guiMgr.RegisterFrame<BattlePlayerInfoFrame>("BattlePlayerInfo");
            App.game.guiMgr.ShowFrame("BattlePlayerInfo", false);

            ComboFrame.Register(true); 
        }

        private void initCamera()
        {
            // The scene's own camera object is destroyed so that only the scene manager's shared
            // camera renders.
            GameObject maincameraObj = GameObject.Find("Main Camera");
            if (maincameraObj != null)
            {
                GameObject.Destroy(maincameraObj);
            }

            string rotation = SysDef.GetConfig("camera_rotation_crysis");
            // The config value must hold at least three comma-separated numbers, e.g. "30,45,0"
            // gives Euler angles (30, 45, 0); fewer parts throws IndexOutOfRangeException.
            // InvariantCulture makes '.' the decimal separator whatever the device locale is.
            string[] rotations = rotation.Split(new char[] { ',' });
            Vector3 eulers = new Vector3(float.Parse(rotations[0], CultureInfo.InvariantCulture), float.Parse(rotations[1], CultureInfo.InvariantCulture), float.Parse(rotations[2], CultureInfo.InvariantCulture));
            App.game.sceneMgr.sceneCamera.MainCamera.transform.localEulerAngles = eulers;

            string value = SysDef.GetConfig("camera_fieldOfView_crysis");
            float fieldOfView = float.Parse(value, CultureInfo.InvariantCulture);
            App.game.sceneMgr.sceneCamera.MainCamera.GetComponent<Camera>().fieldOfView = fieldOfView;
        }

        public void CreateMonster(long netId, int npcId, Vector3 NpcPositon, int battlegroup)
        {
            PlayerObject monsterObject = ObjectFact.CreateMonsters(netId, npcId);
            monsterObject.InitData(npcId);
            monsterObject.Position = NpcPositon;

            s_npc_info.s_npc_info_data npcData = s_npc_info.GetDataById(npcId);
            // bornEffectTime is in milliseconds, e.g. 1500 gives a 1.5 second delay.
            monsterObject.PlayBornEffectDelay(NpcPositon, npcData.bornEffectTime / 1000.0f);
            PlayerObject localObject = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            if (localObject != null)
            {
                // Monsters spawn facing the local player when that player exists; otherwise they
                // keep their default rotation.
                monsterObject.Rotation = Quaternion.LookRotation(localObject.Position - monsterObject.Position);
            }

            Vector3 dir = Vector3.zero;
            // The rotation is captured after facing, so the idle action keeps the monster turned
            // toward the player.
            Quaternion roatetion = monsterObject.Rotation;
            monsterObject.SetNavigation();
            monsterObject.actorData.Group = battlegroup;
            // A zero direction makes this stop-move action an idle stance that holds the rotation.
            GameAction action = new GameStopMoveAction(dir, roatetion, null);
            action.tag = "breath";
            monsterObject.SetGameAction(action);
            monsterObject.EnableAI(true);
            monsterObject.FindGround();

            if (MonsterGuide.Instance != null)
            {
                MonsterGuide.Instance.AddMonsterGuide(monsterObject.model.baseModel.gameObject);
            }

        }
    }
}
