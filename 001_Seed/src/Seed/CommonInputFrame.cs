/*
 * Asks the player for a line of text and hands it to a delegate supplied by the caller. ShowInput
 * registers the frame, stores the delegate, sets the title and shows the frame. Ensure passes the
 * input value to the delegate and then closes through the same path as Cancel, which hides and
 * unregisters the frame without calling the delegate.
 */
using UnityEngine;

namespace Seed
{
    class CommonInputFrame : GUIFrame
    {
        public static CommonInputFrame Instance = null;

        public CommonInputFrame()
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
            App.game.guiMgr.RegisterEvent("CommonInput_Ensure", CommonInput_Ensure);
            App.game.guiMgr.RegisterEvent("CommonInput_Cancel", CommonInput_Cancel);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("CommonInput_Ensure");
            App.game.guiMgr.UnRegisterEvent("CommonInput_Cancel");
        }

        public delegate void delegateInput(string msg);
        public delegateInput InputMessage;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<CommonInputFrame>("CommonInput");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("CommonInput");
        }

        public static void ShowInput(delegateInput deleinput, string title = "")
        {
            Register();
            // Instance is assigned by RegisterEvents during Register, so this line must come after
            // that call.
            Instance.InputMessage = deleinput;
            CommonInput.Instance.title.text = title;
            App.game.guiMgr.ShowFrame("CommonInput");
        }

        private void CommonInput_Ensure(string msg)
        {
            if (InputMessage != null)
            {
                // With no delegate stored, the input is dropped and the frame simply closes.
                InputMessage(CommonInput.Instance.input.value);
            }
            CommonInput_Cancel(string.Empty);
        }
        private void CommonInput_Cancel(string msg)
        {
            App.game.guiMgr.CloseFrame("CommonInput");
            UnRegister();
        }

    }
}
