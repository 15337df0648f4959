/*
 * Sets up the wanted battle scene on top of BattleSceneState. Start runs the base setup, sets the
 * camera pose and field of view from the same pvp config keys the tournament scene reads,
 * registers the battle, team and activity frames, and then sets the scene ID to 5. PreloadRes adds
 * the WantedReport resource after the base preload, and UnRegisterRes unregisters
 * MainPlayerInfoFrame after the base cleanup.
 */
using System;
using System.Globalization;
using UnityEngine;
using Seed;

namespace Seed
{
    class WantedSceneState : BattleSceneState
    {
        public WantedSceneState(string name, SceneMgr mgr)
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
            // Unlike the tournament scene, Start leaves the resource pool setting as it is.
            initCamera();
            initGUI();
            BattleSceneID = 5;
        }
        
        protected override void PreloadRes()
        {
            base.PreloadRes();
            App.game.resMgr.Instantiate("WantedReport", true);
        }

       private void initGUI()
        {
            ActorBloodFrame.Register(true);
            App.game.guiMgr.RegisterFrame<BattlePlayerInfoFrame>("BattlePlayerInfo");
            App.game.guiMgr.ShowFrame("BattlePlayerInfo", false);
            App.game.guiMgr.RegisterFrame<TeamMembersFrame>("TeamMembers");
            // Both the player info frame and the team members frame are created hidden when the
            // scene starts.
            App.game.guiMgr.ShowFrame("TeamMembers", false);
            ActivityMainUIFrame.Register(true);
            ComboFrame.Register(true);
        }


        private void initCamera()
        {
            GameObject firstCamera = GameObject.Find("Main Camera");
            if (firstCamera != null)
            {
                GameObject.Destroy(firstCamera);
            }
            // The config value must hold three comma-separated numbers. Fewer parts or a
            // non-number throws; a decimal point is read whatever the device's culture.
            String[] strRoatation = SysDef.GetConfig("camera_rotation_pvp").Split(',');
            // For example, "30,0,0" yields Euler angles x=30, y=0, z=0 on the scene camera. The
            // "Main Camera" object destroyed above is only gone at the end of the frame, because
            // Unity defers Destroy.
            Vector3 rotation = new Vector3(Single.Parse(strRoatation[0], CultureInfo.InvariantCulture), Single.Parse(strRoatation[1], CultureInfo.InvariantCulture), Single.Parse(strRoatation[2], CultureInfo.InvariantCulture));
            App.game.sceneMgr.sceneCamera.MainCamera.transform.localEulerAngles = rotation;

            String fieldOfView = SysDef.GetConfig("camera_fieldOfView_pvp");
            float fieldOfViewValue = Single.Parse(fieldOfView, CultureInfo.InvariantCulture);
            App.game.sceneMgr.sceneCamera.MainCamera.GetComponent<Camera>().fieldOfView = fieldOfViewValue;
        }
    }
}
