/*
 * Sets up a multi-fighter PvP scene. PreloadRes starts a fixed background track. LoadingFinish
 * builds the battle HUD and the multi-fight UI, applies the PvE camera settings and only then
 * reports loading success. PlayBgSound and Update share soundSrc and the fade timers: the clip
 * plays through the "main" AudioSource and its volume ramps in over about a third of a second.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace Seed
{
    internal class ChaosSceneState : SceneState
    {
        public ChaosSceneState(string name, SceneMgr mgr) : base(name, mgr)
        {
        }

        public static string SceneName = "obsidian_pvp02";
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
        }

        private AudioSource soundSrc = null;
        private float changeSoundVolTime = 0.32f;
        private float beginSoundVolTime = 0f;

        public override void Update()
        {
            base.Update();

            // Volume climbs as elapsed / 2.56, for example 0.0625 at 0.16 s. Once elapsed reaches
            // 0.32 s the volume is set to 0.32, and the block no longer runs.
            if (null != soundSrc && beginSoundVolTime < changeSoundVolTime)
            {
                beginSoundVolTime += Time.deltaTime;
                if (beginSoundVolTime < changeSoundVolTime)
                    soundSrc.volume = beginSoundVolTime / (changeSoundVolTime * 8);
                else
                    soundSrc.volume = 0.32f;

                if (soundSrc.enabled)
                {
                    soundSrc.enabled = false;
                    soundSrc.enabled = true;
                }

            }
        }

        protected override void PreloadRes()
        {
            base.PreloadRes();
            // If this resource does not instantiate to a GameObject, soundSrc stays null and
            // Update skips the fade.
            PlayBgSound("wujinchuangguan_hard");
        }

        public override void LoadingFinish()
        {
            base.LoadingFinish();
            initGUI();
            initCamera();
            // The server is told of success only after the GUI and camera are set up.
            MsgScene.SendLoadingSceneSuccess();
        }

        void initGUI()
        {
            ActorBloodFrame.Register(true);
            App.game.guiMgr.RegisterFrame<BattlePlayerInfoFrame>("BattlePlayerInfo");
            App.game.guiMgr.ShowFrame("BattlePlayerInfo",false);

            MultiFightUIFrame.Register(true);
            // InitGUI is called through the static Instance right after Register.
            MultiFightUIFrame.Instance.InitGUI();
        }
        void initCamera()
        {
            // Any scene object named "Main Camera" is destroyed first; the settings below then go
            // to the scene manager's MainCamera.
            GameObject go = GameObject.Find("Main Camera");
            if (go != null)
            {
                UnityEngine.Object.Destroy(go);
            }
            string cameraStr = SysDef.GetConfig("camera_rotation_pve");
            string[] cameraArray = cameraStr.Split(',');
            // Expects three comma-separated values parsed with invariant culture, so '.' is the
            // decimal separator on any locale; missing parts throw.
            Vector3 theCameraPitch = new Vector3(float.Parse(cameraArray[0], CultureInfo.InvariantCulture), float.Parse(cameraArray[1], CultureInfo.InvariantCulture), float.Parse(cameraArray[2], CultureInfo.InvariantCulture));
            App.game.sceneMgr.sceneCamera.MainCamera.transform.localEulerAngles = theCameraPitch;

            // init camera view
            string fieldView = SysDef.GetConfig("camera_fieldOfView_pve");
            float fieldViewConfig = float.Parse(fieldView, CultureInfo.InvariantCulture);
            App.game.sceneMgr.sceneCamera.MainCamera.GetComponent<Camera>().fieldOfView = fieldViewConfig;
        }
        public void PlayBgSound(string bgSound)
        {
            if (string.IsNullOrEmpty(bgSound))
                return;
            GameObject bgSoundEffect = (App.game.resMgr.Instantiate(bgSound)) as GameObject;
            if (bgSoundEffect != null)
            {
                // Only the clip is taken from the prefab: its AudioSource is disabled and playback
                // goes through the "main" object, starting at volume 0 with the fade timer reset.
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

    }
}
