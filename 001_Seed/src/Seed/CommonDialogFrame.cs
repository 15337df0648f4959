/*
 * Shows a modal message with an optional title and callback. ShowMessage registers the frame,
 * fills the view, and stores the callback along with a flag that can be read through
 * ShieldDisconnect. Closing by button or by the frame's close event clears the flag, removes the
 * frame, and then runs the callback.
 */
using UnityEngine;

namespace Seed
{
    class CommonDialogFrame : GUIFrame
    {
        public static CommonDialogFrame Instance = null;

        public CommonClickEvent commonClickEvent;

        private static bool shieldDisconnect = false;
        public static bool ShieldDisconnect { get { return shieldDisconnect; } }

        public CommonDialogFrame()
        {
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("CommonDialog_close", CommonDialog_close);
            App.game.guiMgr.RegisterCloseEvent("CommonDialog", CommonDialog_close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("CommonDialog_close");
            App.game.guiMgr.UnRegisterCloseEvent("CommonDialog");
        }
        /// <summary>
        /// 客户端数据校验不通过 显示信息
        /// </summary>
        /// <param name="msg"></param>
        public static void ClientMessage(string msg)
        {
            App.game.sceneMgr.EndLoading();
            // Marks the text as coming from the client-side data check; any loading screen is
            // ended first.
            string message = msg + "\n (From : Client Datas Protect)";
            ShowMessage(message, string.Empty);
        }
        public delegate void CommonClickEvent();
        public static void ShowMessage(string msg, string title = "", CommonClickEvent commonClickEvent = null, bool _shieldDisconnect = false)
        {
            App.game.guiMgr.RegisterFrame<CommonDialogFrame>("CommonDialog");
            CommonDialog.Instance.Title.text = title;
            CommonDialog.Instance.Text.text = msg;
            // Relies on RegisterFrame having run RegisterEvents, which sets Instance.
            Instance.commonClickEvent = commonClickEvent;
            App.game.guiMgr.ShowFrame("CommonDialog");
            shieldDisconnect = _shieldDisconnect;
        }
        private void CommonDialog_close(string msg)
        {
            shieldDisconnect = false;
            App.game.guiMgr.CloseFrame("CommonDialog");
            App.game.guiMgr.UnRegisterFrame("CommonDialog");
            // The callback runs only after the frame has been closed and unregistered.
            if (commonClickEvent != null) { commonClickEvent(); }
        }

    }
}
