/*
 * Sets up the arena battle scene on top of BattleSceneState. Start runs the base setup, turns off
 * the resource pool, sets the camera pose from config, registers the battle frames and then sets
 * the scene ID to 13. PreloadRes adds the PvP revive resource, and UnRegisterRes also unregisters
 * MainPlayerInfoFrame after the base cleanup.
 */
using System;
using System.Globalization;
using UnityEngine;
using Seed;

namespace Seed
{
    class TournamentSceneState:BattleSceneState
    {
        public TournamentSceneState(string name, SceneMgr mgr)
            : base(name, mgr)
        {
        }
        
        public override void RegisterRes()
        {
            base.RegisterRes();
        }

        public override void UnRegisterRes()
        {
            base.UnRegisterRes();
            MainPlayerInfoFrame.UnRegister();
        }

        public override void Start()
        {
            base.Start();
            // Pooling stays off for the rest of this scene, since nothing in this class turns it
            // back on.
            App.game.resMgr.resPoolMgr.Enable = false;
            initCamera();
            initGUI();
            BattleSceneID = 13;//开启竞技场
        }     

        protected override void PreloadRes()
        {
            base.PreloadRes();
            App.game.resMgr.Instantiate("PvPRevive",true);
        }

        private void initGUI()
        {
            ActorBloodFrame.Register(true);
            App.game.guiMgr.RegisterFrame<BattlePlayerInfoFrame>("BattlePlayerInfo");
            App.game.guiMgr.ShowFrame("BattlePlayerInfo", false);
            ComboFrame.Register(true);
            BattlePVPScoreFrame.Register(true);
        }

        private void initCamera()
        {
            // Unity defers GameObject.Destroy to the end of the frame, so the found object still
            // exists while this method runs. The pose is applied to sceneCamera.MainCamera, not to
            // the found object.
            GameObject firstCamera = GameObject.Find("Main Camera");
            if (firstCamera != null)
            {
                GameObject.Destroy(firstCamera);
            }
            // The config value must hold three comma-separated numbers for x, y and z. Fewer parts
            // or a non-number throws. Single.Parse reads a decimal point whatever the device's
            // culture.
            String[] strRoatation = SysDef.GetConfig("camera_rotation_pvp").Split(',');
            Vector3 rotation = new Vector3(Single.Parse(strRoatation[0], CultureInfo.InvariantCulture), Single.Parse(strRoatation[1], CultureInfo.InvariantCulture), Single.Parse(strRoatation[2], CultureInfo.InvariantCulture));
            App.game.sceneMgr.sceneCamera.MainCamera.transform.localEulerAngles = rotation;

            String fieldOfView = SysDef.GetConfig("camera_fieldOfView_pvp");
            // This uses the same invariant-culture parse as the rotation, so an empty or
            // non-numeric config value throws. For example, "45" gives a field of view of 45
            // degrees.
            float fieldOfViewValue = Single.Parse(fieldOfView, CultureInfo.InvariantCulture);
            App.game.sceneMgr.sceneCamera.MainCamera.GetComponent<Camera>().fieldOfView = fieldOfViewValue;
        }
    }
}
