using System;
using System.Globalization;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Scene state of one scene of a dungeon stage (s_pve_info row DuplicateId), played in a team
    /// or alone (isSingle), where SinglePveData stands in for the server.
    /// </summary>
    class PveSceneState : BattleSceneState
    {
        public bool isSingle;

        /// <summary>
        /// Combo hits of the local player; ComboFrame clears it when the combo runs out.
        /// </summary>
        public static int combonumber;
        /// <summary>
        /// Server id of the partner monster (npcType 4) spawned last.
        /// </summary>
        public static int athenaId;

        /// <summary>
        /// Goal of the current scene, from the stage's goal and goalcondition columns (one entry per
        /// scene): 0 kill every monster, 1 kill the npc goalCondition. monsterNumb counts the kills
        /// toward it.
        /// </summary>
        public static int goalType;
        public static int goalCondition;
        public static int monsterNumb;

        /// <summary>
        /// Whether each of the stage's three star conditions is met so far. star_type codes: 2
        /// pass within star_value seconds, 3 reach a combo of star_value hits, 4 keep star_value
        /// percent of HP; any other code is met by passing the stage.
        /// </summary>
        public static bool contentstar_value1;
        public static bool contentstar_value2;
        public static bool contentstar_value3;

        private static string[] goals;
        private static string[] goalConditions;
        private static string[] starTypes;
        private static string[] starValues;

        public PveSceneState(string name, SceneMgr mgr) : base(name, mgr) { }

        public override void Start()
        {
            base.Start();
            initCamera();
            initGUI();
            BattleSceneID = isSingle ? 1 : 2;
        }

        public override void Update()
        {
            base.Update();
            if (isSingle && starTypes != null)
            {
                contentstar_value1 = IsStarReached(0);
                contentstar_value2 = IsStarReached(1);
                contentstar_value3 = IsStarReached(2);
            }
        }

        /// <summary>
        /// Starts the goals and star conditions of stage pveId with the goal of its first scene.
        /// </summary>
        public void InitGoal(int pveId)
        {
            s_pve_info.s_pve_info_data data = s_pve_info.GetDataById(pveId);
            goals = data.goal.Split(',');
            goalConditions = data.goalcondition.Split(',');
            starTypes = data.star_type.Split(',');
            starValues = data.star_value.Split(',');
            combonumber = 0;
            SetGoal(0);
        }

        /// <summary>
        /// Takes the goal of this scene, found by its place in the stage's scene list.
        /// </summary>
        public void SwitchGoal()
        {
            string[] scenes = s_pve_info.GetDataById(DuplicateId).scene.Split(',');
            SetGoal(Array.IndexOf(scenes, MapID.ToString()));
        }

        private void SetGoal(int sceneIndex)
        {
            goalType = int.Parse(goals[sceneIndex]);
            goalCondition = int.Parse(goalConditions[sceneIndex]);
            monsterNumb = 0;
        }

        private bool IsStarReached(int index)
        {
            int value = int.Parse(starValues[index]);
            SinglePveData pveData = App.game.simulationMgr.SinglePveDataIns;
            ActorData actorData = App.game.localUserData.actorData;
            switch (int.Parse(starTypes[index]))
            {
                case 2:
                    return pveData.mapTime <= value;
                case 3:
                    return pveData.Combo >= value;
                case 4:
                    return actorData.HP * 100 >= actorData.HPMAX * value;
                default:
                    return true;
            }
        }

        private void initGUI()
        {
            ActorBloodFrame.Register(true);
            App.game.guiMgr.RegisterFrame<BattlePlayerInfoFrame>("BattlePlayerInfo");
            App.game.guiMgr.ShowFrame("BattlePlayerInfo", false);
            if (!isSingle)
            {
                App.game.guiMgr.RegisterFrame<TeamMembersFrame>("TeamMembers");
                App.game.guiMgr.ShowFrame("TeamMembers", false);
            }
            ActivityMainUIFrame.Register(true);
            ComboFrame.Register(true);
        }

        private void initCamera()
        {
            GameObject mainCamera = GameObject.Find("Main Camera");
            if (mainCamera != null)
            {
                UnityEngine.Object.Destroy(mainCamera);
            }
            string[] cameraRotationStr = SysDef.GetConfig("camera_rotation_pve").Split(',');
            Vector3 cameraRotation = new Vector3(float.Parse(cameraRotationStr[0], CultureInfo.InvariantCulture), float.Parse(cameraRotationStr[1], CultureInfo.InvariantCulture), float.Parse(cameraRotationStr[2], CultureInfo.InvariantCulture));
            App.game.sceneMgr.sceneCamera.MainCamera.transform.localEulerAngles = cameraRotation;

            float cameraFieldOfView = float.Parse(SysDef.GetConfig("camera_fieldOfView_pve"), CultureInfo.InvariantCulture);
            App.game.sceneMgr.sceneCamera.MainCamera.GetComponent<Camera>().fieldOfView = cameraFieldOfView;
        }
    }
}
