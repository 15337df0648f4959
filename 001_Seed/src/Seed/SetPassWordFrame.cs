/*
 * Runs the set-password form. Set compares the two password inputs, sends ModifyPassWord when they
 * match and otherwise shows tip 21000142. modifySuccess swaps the form for the display view and
 * shows the new password.
 */
namespace Seed
{
    class SetPassWordFrame : GUIFrame
    {
        public static SetPassWordFrame Instance = null; //单例

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<SetPassWordFrame>("SetPassWord");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("SetPassWord");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("SetPassWord_set", SetPassWord_set);
            App.game.guiMgr.RegisterEvent("SetPassWord_close", SetPassWord_close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("SetPassWord_set");
            App.game.guiMgr.UnRegisterEvent("SetPassWord_close");
        }

        public static int accountID;


        #region 账号密码
        private void SetPassWord_set(string msg)
        {
            // This is an exact string comparison, so two empty inputs also match and are sent.
            if (SetPassWord.Instance.passWord1.value == SetPassWord.Instance.passWord2.value)
            {
                MsgAccount.ModifyPassWord(SetPassWord.Instance.passWord1.value);
            }
            else
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000142));
            }
        }

        private void SetPassWord_close(string msg)
        {
            App.game.guiMgr.CloseFrame("SetPassWord");
            SetPassWordFrame.UnRegister();
        }

        /// <summary>
        /// Reads passWord1 again, so the field must still hold the submitted value when this is
        /// called.
        /// </summary>
        public void modifySuccess()
        {
            SetPassWord.Instance.showSetPassWordObj(false);
            SetPassWord.Instance.showShowPassWordObj(true);
            SetPassWord.Instance.setFinalWord(SetPassWord.Instance.passWord1.value);
        }

        #endregion
    }
}
