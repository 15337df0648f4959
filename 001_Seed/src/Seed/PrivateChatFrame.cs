/*
 * Runs the private chat dialog. Register adds it under "PrivateChat" and shows it at once when
 * open is true. RegisterEvents binds the background, close, submit and head events, and also
 * routes the manager's close event to the close handler. Both close paths end in CloseDialog,
 * which closes and unregisters the frame, resets the current private role id and clears the friend
 * menu hint once no new private chat remains. Submit reads the input widget owned by
 * PrivateChat.Instance and passes filtered text to ChatFrame.
 */
using System;
using UnityEngine;
using Boomlagoon.JSON;

namespace Seed
{
    class PrivateChatFrame : GUIFrame
    {
        public PrivateChatFrame()
        {
         
        }

        public static PrivateChatFrame Instance = null;

        public static void Register(bool open =false)
        {
            App.game.guiMgr.RegisterFrame<PrivateChatFrame>("PrivateChat");
            if (open)
            {
                App.game.guiMgr.ShowFrame("PrivateChat", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PrivateChat", false);
        }
        /// <summary>
        /// UI框架事件绑定
        /// </summary>
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("PrivateChat_ClickBg", PrivateChat_ClickBg);
            App.game.guiMgr.RegisterEvent("PrivateChat_Close", PrivateChat_Close);
            App.game.guiMgr.RegisterEvent("Private_Submit", Private_Submit);
            App.game.guiMgr.RegisterEvent("Private_Head", Private_Head);

            // Closing the frame through the manager runs the same CloseDialog path as the close
            // button.
            App.game.guiMgr.RegisterCloseEvent("PrivateChat", PrivateChat_Close);
        }

        /// <summary>
        /// UI框架事件解除绑定
        /// </summary>
        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("PrivateChat_ClickBg");
            App.game.guiMgr.UnRegisterEvent("PrivateChat_Close");
            App.game.guiMgr.UnRegisterEvent("Private_Submit");
            App.game.guiMgr.UnRegisterEvent("Private_Head");
            App.game.guiMgr.UnRegisterCloseEvent("PrivateChat");
        }

        void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("PrivateChat");
            UnRegister();
            // The current private role id is reset to -1 on every close, before the pending
            // new-chat list is checked.
            ChatFrame.curPrivateRoleId = -1;
            // The friend hint is cleared only when ChatFrame reports no new private chat.
            // Otherwise it stays lit.
            if (ChatFrame.NewPrivateChatListIsNull())
            {
                App.game.localUserData.menuMgr.SpecialMenuHint("friend", false);
	        }
			
        }

        /// <summary>
        /// 框架开始
        /// </summary>
        public override void Start()
        {
            base.Start();
        }

        /// <summary>
        /// 每帧更新
        /// </summary>
        public override void Update()
        {
            base.Update();
        }

        #region UI事件

        private void PrivateChat_ClickBg(string msg)
        {
            CloseDialog();
        }

        //关闭私聊框按钮
        private void PrivateChat_Close(string msg)
        {
            CloseDialog();
        }

        //发送消息按钮
        private void Private_Submit(string msg)
        {
            string info = PrivateChat.Instance.input.value;
            // The input is cleared before the blank check, so whitespace-only text is discarded as
            // well.
            PrivateChat.Instance.input.value = string.Empty;
            if (string.IsNullOrEmpty(info.Trim()))
            {
                return;
            }
            // Only non-blank text reaches the filter, and the filtered text is what ChatFrame
            // adds.
            info = CommonTools.TextFilter(info);

            ChatFrame.AddPrivateChatMessage(info);
        }

        private void Private_Head(string msg)
        {
        }
        #endregion
    }
}
