/*
 * Turns the server-selection frame's GUI events into two delegates that the opening code assigns.
 * Register adds the frame under "ServerUI" and can show it immediately. RegisterEvents sets
 * Instance and binds the tab, enter-game and close events. Tab clicks go to clickTabCallBack, and
 * enter-game clicks pass the server id string to enterGameCallBack. Closing hides and unregisters
 * the frame.
 */
namespace Seed
{
    class ServerUIFrame : GUIFrame
    {
        public static ServerUIFrame Instance = null; //单例

        /// <summary>
        /// Receives the clicked tab key as a string. The "my servers" tab is always reported as
        /// "0".
        /// </summary>
        public delegate void ClickTabCallBack(string tap);

        public ClickTabCallBack clickTabCallBack;

        public delegate void EnterGameCallBack(string serverId);

        public EnterGameCallBack enterGameCallBack;
        /**
         * 服务器
         */
        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<ServerUIFrame>("ServerUI");
            if (isShow)
            {
                App.game.guiMgr.ShowFrame("ServerUI");
            }        
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("ServerUI");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("ServerUI_Close", ServerUI_Close);
            App.game.guiMgr.RegisterEvent("ServerUI_EnterGame", ServerUI_EnterGame);
            App.game.guiMgr.RegisterEvent("ServerUI_Tag", ServerUI_Tag);
            App.game.guiMgr.RegisterEvent("ServerUI_MyTag", ServerUI_MyTag);
            App.game.guiMgr.RegisterEvent("ServerUI_server", ServerUI_server);
            App.game.guiMgr.RegisterCloseEvent("ServerUI", ServerUI_Close);
            
        }
        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("ServerUI_Close");
            App.game.guiMgr.UnRegisterEvent("ServerUI_EnterGame");
            App.game.guiMgr.UnRegisterEvent("ServerUI_Tag");
            App.game.guiMgr.UnRegisterEvent("ServerUI_MyTag");
            App.game.guiMgr.UnRegisterEvent("ServerUI_server");
            App.game.guiMgr.UnRegisterCloseEvent("ServerUI");
        }
        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }
        #region 服务器相关
        void ServerUI_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("ServerUI");
            ServerUIFrame.UnRegister();
        }

        private void ServerUI_EnterGame(string msg)
        {
            // A null or empty id is dropped, so enterGameCallBack never receives an empty server
            // id.
            if (string.IsNullOrEmpty(msg))return;
            if (enterGameCallBack!=null)
            {
                enterGameCallBack(msg);    
            }           
        }

        private void ServerUI_MyTag(string msg)
        {
            // The message text is ignored and "0" is sent instead.
            if (clickTabCallBack != null)
            {
                clickTabCallBack("0");
            }
        }

        private void ServerUI_Tag(string msg)
        {
            if (clickTabCallBack != null)
            {
                clickTabCallBack(msg);
            }           
        }

        /// <summary>
        /// Server clicks are bound, but this handler takes no action.
        /// </summary>
        private void ServerUI_server(string msg)
        {
        }

        #endregion
    }
}
