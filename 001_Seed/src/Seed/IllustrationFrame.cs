/*
 * Plays an illustrated story sequence. Show opens the frame and loads the pages from a
 * comma-separated list of illustration table ids. The scene's background music is muted for as
 * long as the frame's events are registered. When the sequence is closed, the game either starts
 * loading or opens the battle results screen, depending on the Type passed to Show.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Seed
{
    class IllustrationFrame : GUIFrame
    {
        public enum Type{
            title,//给游戏标题界面使用
            taskPveFinish,//副本最终BOSS战胜利领奖后播放完剧情后到结算界面
        }

        /// <summary>
        /// Read by illustration_close to choose where to go next; Show overwrites it.
        /// </summary>
        Type type = Type.title;

        public static IllustrationFrame Instance = null;
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<IllustrationFrame>("Illustration");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Illustration");
        }

        //临时保存音量
        float sourceVolume;

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("illustration_close", illustration_close);
            App.game.guiMgr.RegisterCloseEvent("Illustration", illustration_close);

            //把BGM静音
            AudioSource audiosource = GameObject.Find("main").GetComponent<AudioSource>();
            // The volume saved here is restored in UnRegisteEvents, so the two calls must come in
            // pairs or the music keeps the wrong level.
            sourceVolume = audiosource.volume;
            audiosource.volume = 0;
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("illustration_close");
            App.game.guiMgr.UnRegisterCloseEvent("Illustration");

            //恢复BGM音量
            AudioSource audiosource = GameObject.Find("main").GetComponent<AudioSource>();
            audiosource.volume = sourceVolume;
        }

        /// <summary>
        /// The frame is shown before Init so the Illustration view exists when Init hands it the
        /// pages.
        /// </summary>
        public void Show(string idStr, Type t)
        {
            App.game.guiMgr.ShowFrame("Illustration");
            Init(idStr);
            type = t;
        }

        void Close()
        {
            App.game.guiMgr.CloseFrame("Illustration");
            UnRegister();
        }

        public override void Start()
        {
            base.Start();
        }
        public override void Update()
        {
            base.Update();
        }

        /// <summary>
        /// Example: "3,5" produces pages keyed 0 and 1 for table ids 3 and 5, so the keys keep the
        /// input order. A text id of 0 gives an empty caption. Any part that is not an integer
        /// makes int.Parse throw.
        /// </summary>
        void Init(string idStr)
        {
            string[] dataStrs = idStr.Split(',');
            int[] data = new int[dataStrs.Length];
            for (int i = 0; i < dataStrs.Length; i++)
            {
                data[i] = int.Parse(dataStrs[i]);
            }
            Dictionary<int, IllustrationUIInfo.IllustrationInfo> infos = new Dictionary<int, IllustrationUIInfo.IllustrationInfo>();

            for (int i = 0; i < data.Length; i++)
            {
                IllustrationUIInfo.IllustrationInfo info = new IllustrationUIInfo.IllustrationInfo();
                s_illustration_info.s_illustration_info_data illuData = s_illustration_info.GetDataById(data[i]);
                if (illuData.text != 0)
                {
                    info.text = App.game.multiLangMgr.GetText(illuData.text);
                    
                }
                else
                {
                    info.text = string.Empty;
                    
                }
                info.imageName = illuData.image;

                // The voice object is stopped right away; only its clip is kept for the page.
                GameObject obj = App.game.resMgr.Instantiate(illuData.ogg) as GameObject;
                if (obj != null)
                {
                    // 停止语音
                    obj.GetComponent<AudioSource>().Stop();
                    info.audClip = obj.GetComponent<AudioSource>().clip;
                }

                info.timeMS = illuData.time;
                infos.Add(i, info);
            }

			Illustration.Instance.Init(infos);
			
        }
       

        /// <summary>
        /// Closes the frame first, which restores the music volume, and then continues according to
        /// `type`.
        /// </summary>
        public void illustration_close(string msg)
        {
            Close();
            switch(type){
            case Type.title:
                App.game.sceneMgr.OpenLoading();
                break;
            case Type.taskPveFinish:
                BattleAccountsFrame.Instance.ShowFrame();
                break;
            }            
        }
    }
}
