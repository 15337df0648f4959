/*
 * Registers a small panel with three buttons. Two open the platform's achievements and leaderboard
 * views through PlatformHelper. The third, also bound as the frame's close event, closes the
 * "GoogleActivity" frame and unregisters it. The static Instance is set while events are
 * registered and cleared when they are removed, so it is null whenever the panel is not set up.
 */
namespace Seed
{
    class GoogleActivityFrame : GUIFrame
    {

        public static GoogleActivityFrame Instance = null;


        public GoogleActivityFrame()
        {

        }

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<GoogleActivityFrame>("GoogleActivity");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("GoogleActivity");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("GoogleActivity_Achieve", this.GoogleActivity_Achieve);
            App.game.guiMgr.RegisterEvent("GoogleActivity_Leaderboard", this.GoogleActivity_Leaderboard);
            App.game.guiMgr.RegisterEvent("GoogleActivity_Close", this.GoogleActivity_Close);
            App.game.guiMgr.RegisterCloseEvent("GoogleActivity", this.GoogleActivity_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("GoogleActivity_Achieve");
            App.game.guiMgr.UnRegisterEvent("GoogleActivity_Leaderboard");
            App.game.guiMgr.UnRegisterEvent("GoogleActivity_Close");
            App.game.guiMgr.UnRegisterCloseEvent("GoogleActivity");
        }



        #region 事件
        /// <summary>
        /// 成就
        /// </summary>
        /// <param name="msg"></param>
        private void GoogleActivity_Achieve(string msg)
        {
            PlatformHelper.DisplayAchieve();
        }

        /// <summary>
        /// 排行
        /// </summary>
        /// <param name="msg"></param>
        private void GoogleActivity_Leaderboard(string msg)
        {
            PlatformHelper.DisplayLeaderBoard();
        }

        /// <summary>
        /// Closing also unregisters the frame, so Register must be called again before the panel
        /// can be shown.
        /// </summary>
        private void GoogleActivity_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("GoogleActivity");
            UnRegister();
        }

        #endregion

    }
}
