/*
 * Sets up a PvP battle scene on top of BattleSceneState. Start runs the base start, then points
 * the scene camera by config and registers the battle frames, and only then sets BattleSceneID to
 * 3. Preloading adds the revive resource, and a fall off the cliff is reported through MsgPVP.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Scene state of a room fight between players.
    /// </summary>
    class PvpSceneState : BattleSceneState
    {
        /// <summary>
        /// 0 in command mode, 1 in the other modes, where a player who falls or dies is offered a
        /// revive.
        /// </summary>
        public int battleModel;

        public PvpSceneState(string name, SceneMgr mgr) : base(name, mgr) { }

        public override void Start()
        {
            base.Start();
            initCamera();
            initGUI();
            // The id is assigned after base.Start, so anything that reads BattleSceneID during the
            // base start sees its earlier value.
            BattleSceneID = 3;
        }

        protected override void PreloadRes()
        {
            base.PreloadRes();
            // Adds the PvP revive resource to the base preload, for the modes where a revive is
            // offered.
            App.game.resMgr.Instantiate("PvPRevive", true);
        }

        protected override void SendFallingOffCliff()
        {
            // Sends the PvP message for the fall, in place of the base behaviour.
            MsgPVP.SendFallingOffCliff();
        }

        private void initGUI()
        {
            // Blood bars and combo are registered through their own Register methods; the other
            // two frames are registered by name and then shown under that same name.
            ActorBloodFrame.Register(true);
            App.game.guiMgr.RegisterFrame<BattlePlayerInfoFrame>("BattlePlayerInfo");
            App.game.guiMgr.ShowFrame("BattlePlayerInfo", false);
            App.game.guiMgr.RegisterFrame<TeamMembersFrame>("TeamMembers");
            App.game.guiMgr.ShowFrame("TeamMembers", false);
            ComboFrame.Register(true);
        }

        private void initCamera()
        {
            // Removes a scene object named Main Camera, if there is one, before the scene
            // manager's camera is set up.
            GameObject firstCamera = GameObject.Find("Main Camera");
            if (firstCamera != null)
            {
                GameObject.Destroy(firstCamera);
            }
            // The config holds "x,y,z" Euler angles in degrees, parsed with the invariant culture
            // so a decimal point reads the same in any device locale; "30,0,0", for example, turns
            // the camera 30 degrees about x. Fewer than three parts throws, and extra parts are
            // ignored.
            String[] strRoatation = SysDef.GetConfig("camera_rotation_pvp").Split(',');
            Vector3 rotation = new Vector3(Single.Parse(strRoatation[0], CultureInfo.InvariantCulture), Single.Parse(strRoatation[1], CultureInfo.InvariantCulture), Single.Parse(strRoatation[2], CultureInfo.InvariantCulture));
            App.game.sceneMgr.sceneCamera.MainCamera.transform.localEulerAngles = rotation;

            // One number, used as the Unity camera's vertical field of view in degrees.
            float fieldOfViewValue = Single.Parse(SysDef.GetConfig("camera_fieldOfView_pvp"), CultureInfo.InvariantCulture);
            App.game.sceneMgr.sceneCamera.MainCamera.GetComponent<Camera>().fieldOfView = fieldOfViewValue;
        }
    }
}
