/*
 * Drives the single scene camera through three states: following a target, playing a scripted roam
 * path read from the camera table, and a slowed death shot. initCamera creates the camera and its
 * helper objects once and keeps them across scene loads. Update then runs every frame and sets the
 * camera from the active state. While following, the camera sits at a per-scene offset from the
 * target held in shakeParentObject, plus the shake offset held in shakeObject. Roam and death
 * shots both move roamObj with iTween, and Update copies roamObj's pose onto the camera. Roam
 * steps advance through iTween completion callbacks sent to roamCameraObj. When a roam or death
 * shot ends, roamFinishHandle is called.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Seed
{
    /// <summary>场景镜头类</summary>
    internal class SceneCamera
    {
        /// <summary>
        /// Update uses this value to choose how the camera is positioned each frame.
        /// </summary>
        public enum State                    //枚举镜头类型
        {
            AutoFollow,
            Roam,
            Dead,
        }

        /// <summary>
        /// One roam keyframe. pos and euler are in world units and degrees, and time is the seconds
        /// taken to reach this point.
        /// </summary>
        private struct RoamPointStu    //镜头位置结构
        {
            public Vector3 pos;
            public Vector3 euler;
            public float time;
        }

        /// <summary>
        /// Starts as AutoFollow, the first enum value. PlayRoamCamera, FinishRoam and DeadCamera
        /// change it, and the CameraState setter lets other code set it.
        /// </summary>
        private State state;                    //状态

        private GameObject target;              //镜头跟随目标
        private Camera camera;                  //场景镜头

        /// <summary>
        /// Sits at the origin except while shaking. In AutoFollow, Update adds its position to the
        /// camera as an offset.
        /// </summary>
        private GameObject shakeObject;         //镜头抖动

        /// <summary>
        /// Holds the follow position computed each frame. The camera position is derived from it.
        /// </summary>
        private GameObject shakeParentObject;   //镜头抖动父对象

        /// <summary>
        /// Follow offset for boss and exceed-limit scenes. At its default of zero, the camera sits
        /// at the target's position.
        /// </summary>
        public Vector3 boss_position = Vector3.zero;

        //////////////////     流星镜头相关变量      //////////////
        //流星镜头所使用的物体
        private GameObject roamObj;
        //镜头位置列表
        private List<RoamPointStu> roamPointList = new List<RoamPointStu>();
        //播放镜头游离回调函数
        public RoamFinish roamFinishHandle;
        //自动跟随状态的欧拉角
        private Vector3 autoFollowEuler = Vector3.zero;
        //游离游戏对象
        private GameObject roamCameraObj;
        //游离目标位置
        private Vector3 roamTargetPos = Vector3.zero;
        //是否开始游离
        private bool isRoam;
        //当前游离时间
        private float curRoamTime;
        //每帧时间
        private float perRoamTime = 0.1f;
        //当前游离组号
        private int roamIndex;
        //延时时间
        private float deadTime = 4.0f;
        //实际延时时间
        private float curDeadTime;
        //播放序列索引
        private int roamObjIndex = 1;
        //死亡慢镜头速度
        private float slowSpeed = 0.2f;

        public State CameraState
        {
            get { return state; }
            set { state = value; }
        }

        public GameObject Target
        {
            get { return target; }
            set { target = value; }
        }

        /// <summary>
        /// Null until initCamera runs, and again after RemoveCamera.
        /// </summary>
        public Camera MainCamera
        {
            get { return camera; }
        }

        /// <summary>初始化镜头</summary>
        public void initCamera()
        {
            // The camera and helper objects are created only while camera is null. The rotation
            // and field of view at the end are applied on every call.
            if (camera == null)
            {
                GameObject cameraOBj = new GameObject();
                camera = cameraOBj.AddComponent<Camera>() as Camera;
                camera.name = "scene_camera";
                // The input manager is handed this camera.
                App.game.inputMgr.mainCamera = camera.GetComponent<Camera>();

                // 设置GUI层为相机的Layer
                int GUILayer = LayerMask.NameToLayer("GUI");
                // The camera's own object goes on the GUI layer. The XOR below flips that layer's
                // bit, so with Unity's default all-layers mask this camera stops drawing GUI-layer
                // objects.
                camera.gameObject.layer = GUILayer;

                // 排除GUILayer在相机的中的绘制
                camera.cullingMask = camera.cullingMask ^ (1 << GUILayer);
                
                // 设置场景不被删除
                GameObject.DontDestroyOnLoad(camera.gameObject);
                // Each persistent object is marked DontDestroyOnLoad and also recorded in
                // Main.UnDestoryedObjects.
                Main.UnDestoryedObjects.Add(camera.gameObject);

                //初始化震动中心物体
                if (null == shakeObject)
                {
                    shakeObject = new GameObject();
                    shakeObject.name = "shakeObject";
                    shakeObject.transform.position = Vector3.zero;
                    GameObject.DontDestroyOnLoad(shakeObject);
                    Main.UnDestoryedObjects.Add(shakeObject.gameObject);
                }

                //初始化镜头抖动父对象
                if (null == shakeParentObject)
                {
                    shakeParentObject = new GameObject();
                    shakeParentObject.name = "shakeParentObject";
                    GameObject.DontDestroyOnLoad(shakeParentObject);
                    Main.UnDestoryedObjects.Add(shakeParentObject.gameObject);
                }

                //初始化流星镜头使用的物体
                if (null == roamObj)
                {
                    // Roam and death shots tween this object's pose, and Update copies that pose
                    // onto the camera.
                    roamObj = new GameObject();
                    roamObj.name = "roamObj";
                    GameObject.DontDestroyOnLoad(roamObj);
                    Main.UnDestoryedObjects.Add(roamObj.gameObject);
                }

                //播放流星镜头存放脚本的游戏对象
                if (null == roamCameraObj)
                {
                    roamCameraObj = new GameObject();
                    roamCameraObj.name = "roamCameraObj";
                    // This object carries the RoamCameraObj component and is the oncompletetarget
                    // for every roam tween.
                    roamCameraObj.AddComponent<RoamCameraObj>();
                    GameObject.DontDestroyOnLoad(roamCameraObj);
                    Main.UnDestoryedObjects.Add(roamCameraObj.gameObject);
                }
            }

			// PvP, PvE and tournament states get a steeper, more side-on view with FOV 50. All
			// other states get (50, 135, 0) and FOV 45.
			if (App.game.sceneMgr.State is PvpSceneState
				|| App.game.sceneMgr.State is PveSceneState
                || App.game.sceneMgr.State is TournamentSceneState)
            {
                Vector3 euler = new Vector3(33.5f, 183.13f, 0f);
                Quaternion quaternion = new Quaternion();
                quaternion.eulerAngles = euler;
                camera.transform.rotation = quaternion;
                camera.fieldOfView = 50.0f;
            }
            else
            {
                Vector3 euler = new Vector3(50.0f, 135.0f, 0f);
                Quaternion quaternion = new Quaternion();
                quaternion.eulerAngles = euler;
                camera.transform.rotation = quaternion;
                camera.fieldOfView = 45.0f;
            }
        }

        /// <summary>移除镜头</summary>
        public void RemoveCamera()
        {
            // Only the camera is destroyed; the helper objects remain. A later initCamera
            // therefore makes a new camera but reuses those helpers, because they are still
            // non-null.
            if (camera != null)
            {
                GameObject.Destroy(camera.gameObject);
                camera = null;
            }
        }

        public void Start()
        {

        }

        /// <summary>更新镜头</summary>
        public void Update()
        {
            //调整跟随状态下相机的Fov
            if (camera != null)
            {
                // The field of view is reset every frame from the scene state. This overrides the
                // value initCamera set, including in states that initCamera treats differently.
                if (App.game.sceneMgr.State is BossSceneState || App.game.sceneMgr.State is ExceedLimitSceneState)
                {
                    camera.fieldOfView = 50.0f;
                }
                else if (App.game.sceneMgr.State is PvpSceneState 
                         || App.game.sceneMgr.State is PveSceneState
                         || App.game.sceneMgr.State is TournamentSceneState)
                {
                    camera.fieldOfView = 50.0f;
                }
                else
                {
                    camera.fieldOfView = 45.0f;
                }
            }
            else
            {
                // Without a camera, no state logic runs.
                return;
            }
            
            switch (state)
            {
                case SceneCamera.State.AutoFollow:
                    // Follow positioning needs a target. Without one the camera stays where it is,
                    // but a pending roam can still start below.
                    if (target != null)
                    {
                        //设置相机位置偏移
                        if (App.game.sceneMgr.State is PvpSceneState
                            || App.game.sceneMgr.State is TournamentSceneState
                            || App.game.sceneMgr.State is WantedSceneState
                            || App.game.sceneMgr.State is GOBattleSceneState)
                        {
                            // Each branch places shakeParentObject at the target plus a fixed
                            // offset for its kind of scene.
                            shakeParentObject.transform.position = target.transform.position + new Vector3(0.85f, 9.56f, 14.4f);
                        }
                        else if (App.game.sceneMgr.State is NpcSceneState)
                        {
                            // These two named NPC scenes use a positive x offset, so the camera
                            // sits on the opposite side from other NPC scenes.
                            if (((NpcSceneState)App.game.sceneMgr.State).SceneName == "obsidian_yingdi" ||
                                ((NpcSceneState)App.game.sceneMgr.State).SceneName == "obsidian_xianjing01")
                            {
                                shakeParentObject.transform.position = target.transform.position + new Vector3(6.1f, 10.0f, 6.0f);
                            }
                            else
                            {
                                shakeParentObject.transform.position = target.transform.position + new Vector3(-6.1f, 10.0f, 6.0f);
                            }
                        }
                        else if (App.game.sceneMgr.State is BossSceneState || App.game.sceneMgr.State is ExceedLimitSceneState)
                        {
                            shakeParentObject.transform.position = target.transform.position + boss_position;
                        }
                        else
                        {
                            shakeParentObject.transform.position = target.transform.position + new Vector3(-6.1f, 10.0f, 6.0f);
                        }

                        //刷新位置信息
                        Vector3 newPosition = shakeParentObject.transform.position;
                        camera.transform.position = shakeParentObject.transform.position;
                        // The shake offset is added only when it is non-zero. For example, a
                        // target at the origin in a default scene gives (-6.1, 10, 6), and a shake
                        // offset of (0.2, 0, 0) moves the camera to (-5.9, 10, 6).
                        if (shakeObject.transform.position != Vector3.zero)
                        {
                            newPosition += shakeObject.transform.position;
                        }

                        camera.transform.position = newPosition;
                    }

                    // RoamCamera only sets this flag. The roam starts here, and only while the
                    // state is AutoFollow.
                    if (isRoam)
                    {
                        PlayRoamCamera();
                        isRoam = false;
                    }

                    break;
                case SceneCamera.State.Roam:
                    // In Roam, the camera copies both position and rotation from the tweened
                    // roamObj.
                    camera.transform.position = roamObj.transform.position;
                    camera.transform.rotation = roamObj.transform.rotation;
                    break;
                case SceneCamera.State.Dead:
                    // In Dead, only the position is copied, so the camera keeps the rotation it
                    // had.
                    camera.transform.position = roamObj.transform.position;
                    if (curDeadTime < deadTime)
                    {
                        // Adds RealTime.deltaTime and calls FinishDead once, on the frame deadTime
                        // is reached. After that, curDeadTime is no longer below deadTime, so the
                        // block is skipped.
                        curDeadTime += RealTime.deltaTime;
                        if (curDeadTime >= deadTime)
                            FinishDead();
                    }
                    break;
            }
        }

        public void ShutDown()
        {
        }

        /// <summary>震动镜头</summary>
        public void ShakeCamera(Vector3 shakeStrength, float time)
        {
            // An iTween component still on shakeObject means a shake is running, so the new
            // request is dropped instead of stacked.
            iTween shakePosition = shakeObject.GetComponent<iTween>();

            //避免worldupdate时 正在震动又来震动
            if (null != shakePosition)
            {
                return;
            }

            //控制镜头震动
            shakeObject.transform.position = Vector3.zero;
            // The position is reset to the origin first, so the shake moves around a zero offset.
            iTween.ShakePosition(shakeObject, shakeStrength, time);
        }

        /// <summary>
        /// This only records the roam group and raises the flag, so several calls before the next
        /// Update play one roam, using the last group given.
        /// </summary>
        public void RoamCamera(int roamIndex)
        {
            curRoamTime = 0;
            //在update更新镜头位置
            isRoam = true;

            this.roamIndex = roamIndex;
        }

        private void PlayRoamCamera()
        {
            // The follow rotation is saved so FinishRoam can restore it.
            autoFollowEuler = camera.transform.eulerAngles;

            state = State.Roam;

            //获取镜头配置表里的镜头动画
            List<s_cameraRoam_info.s_cameraRoam_info_data> infoList =
                s_cameraRoam_info.GetDataByQuery(new string[] { "groupId" }, new string[] { "==" }, new string[] { roamIndex.ToString() });

            //至少要有两种状态才能做出插值
            if (infoList.Count < 2)
            {
                // With fewer than two rows for the group, there is nothing to tween between, so
                // the roam ends at once and the finish callback still fires.
                FinishRoam();
                return;
            }

            // roamObj is placed directly at point 0, so tweening starts toward point 1.
            roamObjIndex = 1;

            roamPointList.Clear();

            //如果为第一个动作，且配置表isBeginCameraPos==1
            if (infoList[0].isBeginCameraPos == 1)
            {
                // The optional first point is the camera's current pose, so the roam moves
                // smoothly away from the follow view.
                RoamPointStu beginRoam = new RoamPointStu();
                beginRoam.pos = camera.transform.position;
                beginRoam.euler = camera.transform.eulerAngles;
                beginRoam.time = (float)infoList[0].beginCameraTime / 1000.0f;
                roamPointList.Add(beginRoam);
            }

            for (int i = 0; i < infoList.Count; i++)
            {
                RoamPointStu roam = new RoamPointStu();

                // Table positions and angles are stored in hundredths and times in milliseconds.
                // For example, x = 250, eulerY = 9000 and time = 1500 give 2.5 units, 90 degrees
                // and 1.5 s.
                roam.pos = new Vector3(
                    (float)infoList[i].x / 100.0f,
                    (float)infoList[i].y / 100.0f,
                    (float)infoList[i].z / 100.0f);

                roam.euler = new Vector3(
                        (float)infoList[i].eulerX / 100.0f,
                        (float)infoList[i].eulerY / 100.0f,
                        (float)infoList[i].eulerZ / 100.0f);

                roam.time = (float)infoList[i].time / 1000.0f;

                roamPointList.Add(roam);
            }

            //如果为最后一个动作，且配置表isEndCameraPos==1
            if (infoList[0].isEndCameraPos == 1)
            {
                // The optional last point is the camera pose from when the roam started, reached
                // over endCameraTime. Its flag and time are read from the first row.
                RoamPointStu endRoam = new RoamPointStu();
                endRoam.pos = camera.transform.position;
                endRoam.euler = camera.transform.eulerAngles;
                endRoam.time = (float)infoList[0].endCameraTime / 1000.0f;
                roamPointList.Add(endRoam);
            }

            //因为游离目标点不随着摄像机移动而变化，所以只需初始化一边
            roamTargetPos = new Vector3(
                (float)infoList[0].targetX / 100.0f,
                (float)infoList[0].targetY / 100.0f,
                (float)infoList[0].targetZ / 100.0f);

            roamObj.transform.position = roamPointList[0].pos;
            roamObj.transform.eulerAngles = roamPointList[0].euler;

            // A zero target runs separate move and rotate tweens toward each point's angles.
            // Otherwise a single move uses looktarget to keep roamObj facing roamTargetPos.
            if (Vector3.zero == roamTargetPos)
            {
                iTween.MoveTo(roamObj,
                            iTween.Hash("position", roamPointList[roamObjIndex].pos,
                                        "time", roamPointList[roamObjIndex].time,
                                        "easetype", iTween.EaseType.linear,
                                        "oncomplete", "OnCompleteRoamPos",
                                        "oncompletetarget", roamCameraObj));

                iTween.RotateTo(roamObj,
                            iTween.Hash("rotation", roamPointList[roamObjIndex].euler,
                                        "time", roamPointList[roamObjIndex].time,
                                        "easetype", iTween.EaseType.linear,
                                        "oncomplete", "OnCompleteRoamRotation",
                                        "oncompletetarget", roamCameraObj));
            }
            else
            {
                iTween.MoveTo(roamObj,
                        iTween.Hash("position", roamPointList[roamObjIndex].pos,
                                    "looktarget", roamTargetPos,
                                    "time", roamPointList[roamObjIndex].time,
                                    "easetype", iTween.EaseType.linear,
                                    "oncomplete", "OnCompleteRoamTarget",
                                    "oncompletetarget", roamCameraObj));
            }
            
        }

        //完成旋转回调函数
        public void OnCompleteRoamRotation()
        {
            // The rotation chain reads roamObjIndex, which only the move chain advances. When the
            // index reaches the end of the list, the roam finishes.
            if (roamObjIndex != roamPointList.Count)
            {
                iTween.RotateTo(roamObj,
                            iTween.Hash("rotation", roamPointList[roamObjIndex].euler,
                                        "time", roamPointList[roamObjIndex].time,
                                        "easetype", iTween.EaseType.linear,
                                        "oncomplete", "OnCompleteRoamRotation",
                                        "oncompletetarget", roamCameraObj));
            }
            else
            {
                FinishRoam();
            }
        }

        //完成动作回调函数
        public void OnCompleteRoamPos()
        {
            // This advances the index that both chains share, then starts the move toward the next
            // point while one remains.
            roamObjIndex++;

            if (roamObjIndex != roamPointList.Count)
            {
                iTween.MoveTo(roamObj,
                            iTween.Hash("position", roamPointList[roamObjIndex].pos,
                                        "time", roamPointList[roamObjIndex].time,
                                        "easetype", iTween.EaseType.linear,
                                        "oncomplete", "OnCompleteRoamPos",
                                        "oncompletetarget", roamCameraObj));
            }
        }

        //完成游离回调函数
        public void OnCompleteRoamTarget()
        {
            // In target mode this is the only chain, so it both advances through the points and
            // ends the roam after the last one.
            roamObjIndex++;
            if (roamObjIndex != roamPointList.Count)
            {
                iTween.MoveTo(roamObj,
                            iTween.Hash("position", roamPointList[roamObjIndex].pos,
                                        "looktarget", roamTargetPos,
                                        "time", roamPointList[roamObjIndex].time,
                                        "easetype", iTween.EaseType.linear,
                                        "oncomplete", "OnCompleteRoamTarget",
                                        "oncompletetarget", roamCameraObj));
            }
            else
            {
                FinishRoam();
            }
        }

        private void FinishRoam()
        {
            // This restores the saved follow rotation before returning to AutoFollow and calling
            // roamFinishHandle.
            camera.transform.eulerAngles = autoFollowEuler;
            state = State.AutoFollow;
            roamFinishHandle();
        }

        public void DeadCamera(long UserId)
        {
            PlayerObject player = ObjectContainer.GetPlayerObject(UserId);
            state = State.Dead;
            // The shot lasts as long as the dead animation when that is longer than 4 s, and 4 s
            // otherwise.
            if( player.aniController.animation["dead"] != null && player.aniController.animation["dead"].length > 4.0f )
            {
                deadTime = player.aniController.animation["dead"].length;
            }
            else
            {
                deadTime = 4.0f;
            }

            // 设置慢动作
            App.game.sceneMgr.SetSlowMotion(slowSpeed, deadTime);
            // Resetting the timer lets Update count toward the new deadTime.
            curDeadTime = 0;
            // roamObj starts at the player plus the default follow offset and takes the camera's
            // current angles.
            roamObj.transform.position = player.GameObjectTransform.position+ new Vector3(-6.1f, 10.0f, 6.0f);
            //因为前置摄影机会改变所以此处使用反向量计算
            roamObj.transform.eulerAngles = camera.transform.eulerAngles;

            // roamObj moves 3 units along the camera's forward direction. The time is deadTime ×
            // 0.2 × 0.5, so a 4 s deadTime gives 0.4 s.
            Vector3 toPosition = roamObj.transform.position + camera.transform.forward * 3.0f;
            iTween.MoveTo(roamObj,
                iTween.Hash("position", toPosition,
                             "time", deadTime*slowSpeed*0.5f,
                             "easetype", iTween.EaseType.linear));

            // In battle scenes, both sound-end times are set to deadTime × slowSpeed, which is 0.8
            // for a 4 s deadTime.
            if (App.game.sceneMgr.State is BattleSceneState)
            {
                BattleSceneState battleState = App.game.sceneMgr.State as BattleSceneState;
                battleState.endSoundVolTime = deadTime * slowSpeed;
                battleState.endChangeSoundVolTime = deadTime * slowSpeed;
            }

        }

        public void FinishDead()
        {
             // A death shot ends through the same callback as a roam, but only if one is assigned.
             // The state is not changed here.
             if(roamFinishHandle != null)
             {
                 roamFinishHandle();
            }
        }

        //定义一个镜头回调委托
        public delegate void RoamFinish();
    }
}
