/*
 * Manages the confirmation dialog shown when leaving the tower between floors. Its three setters
 * fill the description labels of the SamsaraTowerTips view. Leave and the close event both send
 * the leave request, and Cancel only unregisters the frame.
 */
namespace Seed
{
    class SamsaraTowerTipsFrame : GUIFrame
    {
        public static SamsaraTowerTipsFrame Instance = null;

		/// <summary>
		/// Registers the frame and shows it only when isShow is true. The reward frame passes true.
		/// </summary>
		public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<SamsaraTowerTipsFrame>("SamsaraTowerTips");

            if (isShow)
            {
                App.game.guiMgr.ShowFrame("SamsaraTowerTips", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("SamsaraTowerTips", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("SamsaraTowerTips_Leave", SamsaraTowerTips_Leave);
            App.game.guiMgr.RegisterEvent("SamsaraTowerTips_Cancel", SamsaraTowerTips_Cancel);
            // Closing the dialog is routed to Leave, so it also sends the leave request.
            App.game.guiMgr.RegisterCloseEvent("SamsaraTowerTips", SamsaraTowerTips_Leave);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("SamsaraTowerTips_Leave");
            App.game.guiMgr.UnRegisterEvent("SamsaraTowerTips_Cancel");
            App.game.guiMgr.UnRegisterCloseEvent("SamsaraTowerTips");
        }

        void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("SamsaraTowerTips");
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
        /// SetProp, SetLevel and SetTip write to desc1, desc2 and desc3 in that order, so
        /// SamsaraTowerTips.Instance must already exist.
        /// </summary>
        public void SetProp(string str)
        {
			SamsaraTowerTips.Instance.desc1.text = str;
        }

        public void SetLevel(string str)
        {
			SamsaraTowerTips.Instance.desc2.text = str;
        }

        public void SetTip(string str)
        {
            SamsaraTowerTips.Instance.desc3.text = str;
        }

        void SamsaraTowerTips_Leave(string msg)
        {
            MsgSamsara.SendLeaveRoom(true);
        }

        /// <summary>
        /// Sends no request. The frame is only unregistered.
        /// </summary>
        void SamsaraTowerTips_Cancel(string msg)
        {
            UnRegister();
        }
    }
}
