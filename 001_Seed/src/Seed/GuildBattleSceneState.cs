/*
 * Sets up the guild battle scene on top of the shared battle scene state. Start runs the base
 * setup, turns the scene camera using the pve config keys, registers the battle HUD frames, and
 * then sets the scene id to 11.
 */
using UnityEngine;
using System;
using System.Globalization;


namespace Seed
{
    class GuildBattleSceneState : BattleSceneState
    {
        public GuildBattleSceneState(string name, SceneMgr mgr) : base(name, mgr) { }

        public override void RegisterRes()
        {
            base.RegisterRes();
        }

        public override void UnRegisterRes()
        {
            base.UnRegisterRes();
        }

        public override void Start()
        {
            base.Start();
            initCamera();
            initGUI();

            // This is assigned after base.Start and both helpers, so code run during those calls
            // still sees the earlier id.
            BattleSceneID = 11;
        }

        /// <summary>
        /// 预先加载资源
        /// </summary>
        protected override void PreloadRes()
        {
            base.PreloadRes();
        }

        private void initGUI()
        {
            ActorBloodFrame.Register(true);
            App.game.guiMgr.RegisterFrame<BattlePlayerInfoFrame>("BattlePlayerInfo");
            App.game.guiMgr.ShowFrame("BattlePlayerInfo", false);
            ActivityMainUIFrame.Register(true);
            ComboFrame.Register(true);
        }

        private void initCamera()
        {
            // 将之前场景的 MainCamera 删除掉
            GameObject mainCamera = GameObject.Find("Main Camera");
            if (mainCamera != null)
            {
                UnityEngine.Object.Destroy(mainCamera);
            }

            // The config value needs at least three comma-separated numbers, for example "30,0,0"
            // gives Euler angles (30, 0, 0). Fewer parts throw IndexOutOfRangeException, and
            // non-numeric text throws FormatException.
            string[] cameraRotationStr = SysDef.GetConfig("camera_rotation_pve").Split(',');
            // Invariant culture keeps '.' as the decimal point on every locale, so "1.5" is not
            // misread where the system culture uses a comma decimal.
            Vector3 cameraRotation = new Vector3(float.Parse(cameraRotationStr[0], CultureInfo.InvariantCulture), float.Parse(cameraRotationStr[1], CultureInfo.InvariantCulture), float.Parse(cameraRotationStr[2], CultureInfo.InvariantCulture));

            App.game.sceneMgr.sceneCamera.MainCamera.transform.localEulerAngles = cameraRotation;

            var cameraFieldOfVieww = SysDef.GetConfig("camera_fieldOfView_pve");
            float cameraFieldOfView = float.Parse(cameraFieldOfVieww, CultureInfo.InvariantCulture);
            App.game.sceneMgr.sceneCamera.MainCamera.GetComponent<Camera>().fieldOfView = cameraFieldOfView;
        }
    }
}
