/*
 * A small pop-up that shows one block of text. Register adds the frame and, when isShow is true,
 * shows it at once. Init writes the given string into the view's label, and the close button or
 * close event closes and unregisters the frame. Instance is set while its events are registered
 * and cleared when they are removed.
 */
using profile;
using Seed;
using UnityEngine;
namespace Seed
{
    class ExceedLimitHintFrame : GUIFrame
    {
        public static ExceedLimitHintFrame Instance = null;
        public ExceedLimitHintFrame()
            : base()
        {

        }

        public static void Register(bool isShow)
        {
            App.game.guiMgr.RegisterFrame<ExceedLimitHintFrame>("ExceedLimitHint");
            if (isShow)
                App.game.guiMgr.ShowFrame("ExceedLimitHint");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("ExceedLimitHint");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("ExceedLimitHint_Close", ExceedLimitHint_Close);
            App.game.guiMgr.RegisterCloseEvent("ExceedLimitHint", ExceedLimitHint_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("ExceedLimitHint_Close");
            App.game.guiMgr.UnRegisterCloseEvent("ExceedLimitHint");
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }

        private void ExceedLimitHint_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("ExceedLimitHint");
            UnRegister();
        }

        /// <summary>
        /// The string is written as given; ExceedLimitFrame passes the already localized rules
        /// text.
        /// </summary>
        public void Init(string str)
        {
            ExceedLimitHint.Instance.label1.text = str;
        }
    }
}
