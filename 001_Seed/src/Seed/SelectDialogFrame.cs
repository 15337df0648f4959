/*
 * Shows a modal dialog with one or two choice buttons and reports the pick through a callback.
 * Each static SelectDisplay registers the frame, fills the SelectDialog labels, stores the
 * callback on the frame instance and shows it. The Choice1 and Choice2 events pass 1 or 2 to that
 * callback. Close and background clicks close and unregister the frame without calling it, and
 * UnRegisteEvents clears Instance and the callback.
 */
using System;
using UnityEngine;

namespace Seed
{
    class SelectDialogFrame : GUIFrame
    {
        public static SelectDialogFrame Instance = null; //单例
        public SelectCallBack select_CallBack = null; //回调
        /**
         * 对话框
         */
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
            App.game.guiMgr.RegisterEvent("SelectDialog_Choice1",SelectDialog_Choice1);
            App.game.guiMgr.RegisterEvent("SelectDialog_Choice2", SelectDialog_Choice2);
            App.game.guiMgr.RegisterEvent("SelectDialog_Close", SelectDialog_Close);
            App.game.guiMgr.RegisterEvent("SelectDialog_ClickBg", SelectDialog_ClickBg);
            App.game.guiMgr.RegisterCloseEvent("SelectDialog", SelectDialog_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            select_CallBack = null;
            App.game.guiMgr.UnRegisterEvent("SelectDialog_Choice1");
            App.game.guiMgr.UnRegisterEvent("SelectDialog_Choice2");
            App.game.guiMgr.UnRegisterEvent("SelectDialog_Close");
            App.game.guiMgr.UnRegisterEvent("SelectDialog_ClickBg");
            App.game.guiMgr.UnRegisterCloseEvent("SelectDialog");

        }


    
        /// <summary>
        /// Two-button form. The callback is stored as given, so the dialog stays open after a
        /// choice unless the callback closes it. Writing select_CallBack through the static
        /// Instance needs that instance to exist once RegisterFrame returns.
        /// </summary>
        public static void SelectDisplay(String msg,String title, String choice1, String choice2, SelectCallBack callback = null)
        {
            App.game.guiMgr.RegisterFrame<SelectDialogFrame>("SelectDialog");
            SelectDialog.Instance.Title.text = title;
            SelectDialog.Instance.Details.text = msg;
            SelectDialog.Instance.Button1.text = choice1;
            SelectDialog.Instance.Button2.text = choice2;
            SelectDialogFrame.Instance.select_CallBack = callback;
            App.game.guiMgr.ShowFrame("SelectDialog", false);
        }

        /// <summary>
        /// One-button form. It moves and hides buttons, then wraps the callback so a choice always
        /// dismisses the dialog.
        /// </summary>
        public static void SelectDisplay(String msg, String title, String choice1, SelectCallBack callback = null)
        {
            App.game.guiMgr.RegisterFrame<SelectDialogFrame>("SelectDialog");
            SelectDialog.Instance.Title.text = title;
            SelectDialog.Instance.Details.text = msg;
            SelectDialog.Instance.Button1.text = choice1;
            Transform transform1 = SelectDialog.Instance.Button1.transform.parent;
            // Centers the first button between the two button slots: x values -100 and 100 give 0.
            transform1.localPosition = new Vector3((transform1.localPosition.x + SelectDialog.Instance.Button2.transform.parent.localPosition.x) / 2, transform1.localPosition.y, transform1.localPosition.z);
            // The second button is hidden by scaling its parent to zero, not by deactivating it.
            SelectDialog.Instance.Button2.transform.parent.localScale = Vector3.zero;
            // The dialog is closed and unregistered before the caller's callback runs. A null
            // callback just closes it.
            SelectDialogFrame.Instance.select_CallBack = delegate(int code)
            {
                App.game.guiMgr.CloseFrame("SelectDialog");
                App.game.guiMgr.UnRegisterFrame("SelectDialog");
                if (callback != null)
                {
                    callback(code);
                }
            };
            App.game.guiMgr.ShowFrame("SelectDialog", false);
        }



        private void SelectDialog_Choice1(String msg)
        {
            // The callback is optional in both SelectDisplay forms, so it is checked before each
            // call.
            if (select_CallBack != null)
            {
                select_CallBack(1);
            }
        }

        private void SelectDialog_Choice2(String msg)
        {
            if (select_CallBack != null)
            {
                select_CallBack(2);
            }
        }

        private void SelectDialog_Close(String msg)
        {
            App.game.guiMgr.CloseFrame("SelectDialog");
            App.game.guiMgr.UnRegisterFrame("SelectDialog");
        }

        /// <summary>
        /// A background click dismisses the dialog exactly like Close and reports no choice.
        /// </summary>
        private void SelectDialog_ClickBg(String msg)
        {
            App.game.guiMgr.CloseFrame("SelectDialog");
            App.game.guiMgr.UnRegisterFrame("SelectDialog");
        }

    }
}
