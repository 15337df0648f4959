/*
 * Shows the "EmotionChat" emote picker and sends picked emotes to the match chat. Register adds
 * the frame and can show it at once. RegisterEvents wires the fold and click events, and
 * UnRegisteEvents removes them again. Start fills EmotionChat with one icon per row of
 * s_multi_facework_info, and a click sends the parsed id through MsgChat.
 */
using System;

namespace Seed
{
    class EmotionChatFrame : GUIFrame
    {
        #region Public
        private static EmotionChatFrame _instance = null;
        public static EmotionChatFrame Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Pass isShow true to register and display the frame in one call; otherwise the frame is
        /// only registered.
        /// </summary>
        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<EmotionChatFrame>("EmotionChat");
            if (isShow)
            {
                App.game.guiMgr.ShowFrame("EmotionChat", false);
            }
        }
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("EmotionChat", false);
        }
        public EmotionChatFrame()
        {
        }

        #endregion

        #region Override
        public override void RegisterEvents()
        {
            _instance = this;
            App.game.guiMgr.RegisterEvent("FrameFold", FrameFold);
            App.game.guiMgr.RegisterEvent("EmotionClicked", EmotionClicked);
        }

        public override void UnRegisteEvents()
        {
            _instance = null;
            App.game.guiMgr.UnRegisterEvent("FrameFold");
            App.game.guiMgr.UnRegisterEvent("EmotionClicked");
        }

        public override void Start()
        {
            EmotionChat.Instance.maxColumn = 7;
            s_multi_facework_info.LoadAllData();
            EmotionChat.Instance.arrow.gameObject.SetActive(false);
            // The table is loaded just above, so dataMap is filled before this loop runs; icons
            // are added in dataMap order with an empty label and the row's icon.
            foreach (s_multi_facework_info.s_multi_facework_info_data data in s_multi_facework_info.getInstance().dataMap.Values)
            {
                EmotionChat.Instance.AddEmotionIcon(data.id, string.Empty, data.icon);
            }
        }

        public override void GUIUpdate()
        {
        }

        void FrameFold(string msg)
        {
            EmotionChat.Instance.Slide();
        }

        void EmotionClicked(string msg)
        {
            // msg must be a decimal integer id, because Int32.Parse throws on anything else,
            // including an empty string.
            int id = Int32.Parse(msg);
            MsgChat.SendPveMatchEmotion(id);
        }
        #endregion
    }
}
