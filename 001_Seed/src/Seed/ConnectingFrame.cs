/*
 * Shows and hides a connecting overlay. StartConnect registers the frame only once, marks the
 * scene manager as GUI-loading, shows the frame and sets its text. EndConnect clears the mark and
 * hides the frame but keeps it registered for the next call.
 */
using UnityEngine;

namespace Seed
{
    class ConnectingFrame : GUIFrame
    {
        public static ConnectingFrame Instance = null;
        /// <summary>
        /// Reset to false whenever the frame registers or unregisters.
        /// </summary>
        public static bool islock;

        public ConnectingFrame()
        {
        }

        public override void RegisterEvents()
        {
            Instance = this;
            islock = false;
        }
        public override void UnRegisteEvents()
        {
            Instance = null;
            islock = false;
        }



        /// <summary>
        /// 显示网络连接
        /// </summary>
        /// <param name="str"></param>
        public static void StartConnect(string str = "")
        {
            if (App.game.guiMgr.getFrame("Connecting") == null)
            {
                App.game.guiMgr.RegisterFrame<ConnectingFrame>("Connecting");
            }

            App.game.sceneMgr.GUILoaing = true;

            App.game.guiMgr.ShowFrame("Connecting", true);
            // Null or empty text falls back to the default label Connecting.
            if (string.IsNullOrEmpty(str))
            {
                str = "Connecting";
            }
            Connecting.instance.setDesc(str);
        }
        /// <summary>
        /// 关闭网络连接
        /// </summary>
        public static void EndConnect()
        {
            App.game.sceneMgr.GUILoaing = false;
            App.game.guiMgr.CloseFrame("Connecting");
        }
    }
}
