/*
 * Runs a two-button prompt. Register stores the cancel and confirm callbacks in static fields and
 * fills the view's text and labels. The cancel and confirm events run their callback and then
 * close the frame, while the close button and the manager close event only close it. Because the
 * callbacks are static, a second Register replaces the first pair.
 */
using System;
using UnityEngine;

namespace Seed
{
    class TipBoxFrame : GUIFrame
    {
        private static System.Action onCancel;
        private static System.Action onConfirm;

        private static TipBoxFrame instance = null;
        public static TipBoxFrame Instance
        {
            get
            {
                return instance;
            }
        }
        
        public static void Register( System.Action onCancel, System.Action onConfirm,string text, string cancel, string confirm)
        {
            App.game.guiMgr.RegisterFrame<TipBoxFrame>( "TipBox" );
			// The view is filled right after the frame is registered, and no ShowFrame call is
			// made here.
			TipBoxView.Instance.Initialize(text, cancel, confirm);
            // The callbacks are stored after the view is filled, and the handlers read them only
            // when a button is pressed.
            TipBoxFrame.onCancel = onCancel;
            TipBoxFrame.onConfirm = onConfirm;
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame( "TipBox", false );
        }

        /// <summary>
        /// The handlers are static lambdas, so the same delegate instances are registered each
        /// time; a null callback is skipped and the frame still closes.
        /// </summary>
        private static GUIMgr.ButtonEvent cancelEvent = (string e) =>
        {
            if (onCancel != null) onCancel();
            Close();
        };
        private static GUIMgr.ButtonEvent confirmEvent = (string e) =>
        {
            if (onConfirm != null) onConfirm();
            Close();
        };

        /// <summary>
        /// Serves both the close button and the manager's close event, and runs neither callback.
        /// </summary>
        private static GUIMgr.ButtonEvent closeEvent = (string e) =>
        {
            Close();
        };

        public override void RegisterEvents()
        {
			instance = this;
            App.game.guiMgr.RegisterEvent( "TIPBOX_CANCEL", cancelEvent);
            App.game.guiMgr.RegisterEvent( "TIPBOX_CONFIRM", confirmEvent);
            App.game.guiMgr.RegisterEvent( "TIPBOX_CLOSE", closeEvent);
            App.game.guiMgr.RegisterCloseEvent( "TipBox", closeEvent);
        }

        public override void UnRegisteEvents()
        {
			instance = null;
            App.game.guiMgr.UnRegisterEvent( "TIPBOX_CANCEL" );
            App.game.guiMgr.UnRegisterEvent( "TIPBOX_CONFIRM" );
            App.game.guiMgr.UnRegisterEvent( "TIPBOX_CLOSE" );
            App.game.guiMgr.UnRegisterCloseEvent( "TipBox" );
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
        /// Static so the static handlers can call it; it closes the frame first and then
        /// unregisters it.
        /// </summary>
        public static void Close()
        {
            App.game.guiMgr.CloseFrame("TipBox");
            UnRegister();
        }
    }
}
