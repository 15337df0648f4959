/*
 * Sets up the guild battle map on top of the shared battle scene state. Start runs the base setup,
 * turns off the resource pool, points the shared camera using the PvP rotation and field-of-view
 * config entries, registers the actor blood and guild preparation frames without showing them,
 * sends the fight summary message, then sets BattleSceneID. Resource registration and preloading
 * only defer to the base class.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// 公会战斗地图State
    /// </summary>
    class GOBattleSceneState : BattleSceneState
    {
        public GOBattleSceneState(string name, SceneMgr mgr) : base(name, mgr)
        {
          
        }

        public override void RegisterRes()
        {
            base.RegisterRes();
        }

        public override void UnRegisterRes()
        {
            base.UnRegisterRes();
        }

        #region enter scene/leave scene

        public override void Start()
        {
            base.Start();
            // The resource pool stays disabled for this scene after the base start has run.
            App.game.resMgr.resPoolMgr.Enable = false;
            initCamera();
            initGUI();

            MsgGuildBattle.SendBattleFightSummary();
            // BattleSceneID is assigned last, after the summary message has been sent.
            BattleSceneID = 10;
        }

        protected override void PreloadRes()
        {
            base.PreloadRes();
        }

        #endregion

        private void initGUI()
        {
            App.game.guiMgr.RegisterFrame<ActorBloodFrame>("ActorBlood");
            // Frames are registered here but passed false, so they start hidden until other code
            // shows them.
            App.game.guiMgr.ShowFrame("ActorBlood", false);

            App.game.guiMgr.RegisterFrame<GuildOnlinePerpareFrame>("GuildOnlinePerpare");
            App.game.guiMgr.ShowFrame("GuildOnlinePerpare", false);
        }

        private void initCamera()
        {
            // The map's own camera object is removed so that only the scene manager's camera
            // renders.
            GameObject maincameraObj = GameObject.Find("Main Camera");
            if (maincameraObj != null)
            {
                GameObject.Destroy(maincameraObj);
            }

            string rotation = SysDef.GetConfig("camera_rotation_pvp");
            // The value needs three comma-separated numbers, such as "30,45,0", parsed with '.' as
            // the decimal separator; fewer parts throws IndexOutOfRangeException.
            string[] rotations = rotation.Split(new char[] { ',' });
            Vector3 eulers = new Vector3(float.Parse(rotations[0], CultureInfo.InvariantCulture), float.Parse(rotations[1], CultureInfo.InvariantCulture), float.Parse(rotations[2], CultureInfo.InvariantCulture));
            App.game.sceneMgr.sceneCamera.MainCamera.transform.localEulerAngles = eulers;

            string value = SysDef.GetConfig("camera_fieldOfView_pvp");
            float fieldOfView = float.Parse(value, CultureInfo.InvariantCulture);
            App.game.sceneMgr.sceneCamera.MainCamera.GetComponent<Camera>().fieldOfView = fieldOfView;
        }
    }
}
